/*
 * A WPF control for editing a GradientBrush. Once its template is applied, its
 * SelectedGradientStop follows the one chosen in the templated PART_Direction control. Each change
 * of that value raises SelectedGradientStopChanged. Double-clicking opens a modal color picker
 * that recolors the selected stop, and IsShowingDialog is set while the picker is open.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// The template must supply a GradientDirectionControl under this name, or selection is never
    /// tracked.
    /// </summary>
    [TemplatePart(Name = "PART_Direction", Type = typeof(GradientDirectionControl))]
    public class GradientEditor : Control
    {
        /// <summary>
        /// DP That holds the GradientBrush 
        /// </summary>
        public static readonly DependencyProperty GradientBrushProperty = DependencyProperty.Register("GradientBrush", typeof(GradientBrush), typeof(GradientEditor), new UIPropertyMetadata(null));
        public GradientBrush GradientBrush { get { return (GradientBrush)GetValue(GradientBrushProperty); } set { SetValue(GradientBrushProperty, value); } }

        public static readonly DependencyProperty SelectedGradientStopProperty = DependencyProperty.Register("SelectedGradientStop", typeof(GradientStop), typeof(GradientEditor), new UIPropertyMetadata(null));
        public GradientStop SelectedGradientStop { get { return (GradientStop)GetValue(SelectedGradientStopProperty); } set { SetValue(SelectedGradientStopProperty, value); } }

        private GradientDirectionControl PART_Direction { get; set; }

        public delegate void SelectedGradientStopChangedHandler(object sender, GradientStop OldValue, GradientStop NewValue);
        public event SelectedGradientStopChangedHandler SelectedGradientStopChanged;

        public event PropertyChangedEventHandler PropertyChanged;

        static GradientEditor()
        {
            // Makes WPF look up the default style keyed on GradientEditor, which provides the
            // template and PART_Direction.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GradientEditor), new FrameworkPropertyMetadata(typeof(GradientEditor)));
        }

        /// <summary>
        /// Raised through the PropertyChanged event rather than as a dependency property, so only
        /// listeners on that event see changes.
        /// </summary>
        public bool IsShowingDialog
        {
            get
            {
                return _IsShowingDialog;
            }

            set
            {
                _IsShowingDialog = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, new PropertyChangedEventArgs("IsShowingDialog"));
            }
        }
        private bool _IsShowingDialog = false;

        public GradientEditor()
        {
            Focusable = true;
            Focus();
            MouseDoubleClick += new MouseButtonEventHandler(GradientEditor_MouseDoubleClick);
        }

        /// <summary>
        /// Does nothing without a selected stop, since the picker is seeded from its color.
        /// </summary>
        void GradientEditor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (SelectedGradientStop == null)
                return;

            IsShowingDialog = true;
            PopupColorPicker Content = new PopupColorPicker();
            Content.InitParameters(SelectedGradientStop.Color);

            winWindow win = new winWindow(Content, winWindow.emWindowMode.OkCancel);
            if (win.ShowDialog())
            {
                // The stop takes the color held at absAppInfo.tmpVariables.Values[0], only when
                // ShowDialog returns true.
                SelectedGradientStop.Color = absAppInfo.tmpVariables.Values[0];
            }

            // Cleared once the modal dialog returns, whichever way it closed.
            IsShowingDialog = false;
        }



        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PART_Direction = GetTemplateChild("PART_Direction") as GradientDirectionControl;
            if (PART_Direction != null)
            {
                // The binding is one-way by default, so the value flows from the part into this
                // control. Calling SetValue on SelectedGradientStop locally would replace the
                // binding.
                this.SetBinding(SelectedGradientStopProperty, new Binding()
                {
                    Path = new PropertyPath(GradientDirectionControl.SelectedGradientStopProperty),
                    Source = PART_Direction
                });
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Fires for every change, including updates pushed by the PART_Direction binding. A
            // cleared selection arrives as null through the `as` casts.
            if (e.Property == SelectedGradientStopProperty)
            {
                var OldValue = e.OldValue as GradientStop;
                var NewValue = e.NewValue as GradientStop;

                if (SelectedGradientStopChanged != null)
                    SelectedGradientStopChanged(this, OldValue, NewValue);
            }

        }
    }
}
