/*
 * Shows a brush and lets the user change it, either in a templated popup that holds a brush picker
 * or in a modal window. OnApplyTemplate wires the template parts: opening the popup snapshots the
 * current brush so Cancel can restore it, and change notifications from the inner picker bind
 * SelectedBrush back to it. OnPropertyChanged keeps SelectedBrush and EditValue mirrored and
 * refreshes SelectedBrushString, a text label derived from the kind of brush. The parts named
 * PART_BrushPicker, PART_Footer and PART_Popup are dereferenced without checks, both here and in
 * the mouse-up handler, so the template has to provide them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Data;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.Windows.Threading;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    public class BrushPickerItem : Control, INotifyPropertyChanged
    {
        /// <summary>
        /// Chooses what a mouse-up does: None does nothing, Popup opens the templated popup, and
        /// PopupWindow opens a modal window.
        /// </summary>
        public enum emSelecterType
        {
            None = 0,
            Popup = 1,
            PopupWindow = 2
        }

        /// <summary>
        /// Set to Popup by the constructor.
        /// </summary>
        public emSelecterType SelecterType { get; set; }
        #region SelectedBrush属性

        public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register
            (
                "SelectedBrush",
                typeof(Brush),
                typeof(BrushPickerItem),
                new UIPropertyMetadata(null)
            );

        public Brush SelectedBrush
        {
            get { return (Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }
        #endregion

        #region SelectedBrushString属性

        /// <summary>
        /// The label for the brush. It is "Transparent" for null or a transparent solid brush, the
        /// color text for any other solid brush, and the type name for gradient and image brushes.
        /// </summary>
        public static readonly DependencyProperty SelectedBrushStringProperty = DependencyProperty.Register
            (
                "SelectedBrushString",
                typeof(string),
                typeof(BrushPickerItem),
                new UIPropertyMetadata(null)
            );

        public string SelectedBrushString
        {
            get { return (string)GetValue(SelectedBrushStringProperty); }
            set { SetValue(SelectedBrushStringProperty, value); }
        }
        #endregion


        #region EditValue属性

        /// <summary>
        /// Kept equal to SelectedBrush in both directions by OnPropertyChanged. The echo stops
        /// because setting a value equal to the current one raises no further change.
        /// </summary>
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register
            (
                "EditValue",
                typeof(Brush),
                typeof(BrushPickerItem),
                new UIPropertyMetadata(null)
            );

        public Brush EditValue
        {
            get { return (Brush)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }
        #endregion


        public BrushPicker PART_BrushPicker { get; set; }

        private Popup PART_Popup { get; set; }

        /// <summary>
        /// Snapshot taken when the popup opens. Any footer button other than OK puts it back into
        /// the picker.
        /// </summary>
        public Brush OldBrush { get; set; }

        #region IsEditing  属性

        /// <summary>
        /// True only while the popup is open. Changes are also raised through PropertyChanged.
        /// </summary>
        public static readonly DependencyProperty IsEditingProperty = DependencyProperty.Register
            (
                "IsEditing",
                typeof(bool),
                typeof(BrushPickerItem),
                new UIPropertyMetadata(false)
            );

        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            set { SetValue(IsEditingProperty, value); }
        }
        #endregion

        static BrushPickerItem()
        {
            // Makes the control look up its default style keyed on its own type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrushPickerItem), new FrameworkPropertyMetadata(typeof(BrushPickerItem)));
        }
        public BrushPickerItem()
        {
            SelecterType = emSelecterType.Popup;
            this.MouseUp += new System.Windows.Input.MouseButtonEventHandler(BrushPickerItem_MouseUp);
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            PART_BrushPicker = this.GetTemplateChild("PART_BrushPicker") as BrushPicker;
            PART_BrushPicker.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PART_BrushPicker_PropertyChanged);
            // Refreshes the label once the picker has loaded, because the solid-color branch of
            // WriteBrushString needs the picker's color picker.
            PART_BrushPicker.Loaded += new RoutedEventHandler((c, d) =>
            {
                this.WriteBrushString();
            });

            uViewFooter PART_Footer = this.GetTemplateChild("PART_Footer") as uViewFooter;
            PART_Footer.ButtonClick += new uViewFooter.ButtonClickHandler(PART_Footer_ButtonClick);

            PART_Popup = this.GetTemplateChild("PART_Popup") as Popup;
            PART_Popup.Opened += new EventHandler((c, d) =>
            {
                IsEditing = true;
                // The snapshot is taken before the picker is loaded with the current brush, so it
                // holds the value from before editing.
                OldBrush = UIHelper.CloneParse(SelectedBrush);
                PART_BrushPicker.SetBrush(SelectedBrush);
                PART_Footer.ButtonState = uViewFooter.emButton.OKCancel;
            });
            PART_Popup.Closed += new EventHandler((c, d) =>
            {
                IsEditing = false;
            });
        }


        private void PART_Footer_ButtonClick(uViewFooter.emButton button)
        {
            if (button == uViewFooter.emButton.OK)
            {
                PART_Popup.IsOpen = false;
            }
            else
            {
                // This path covers Cancel and every other non-OK button. The picker is cleared,
                // then given the snapshot, and the popup is closed.
                PART_BrushPicker.SetBrush(null);
                PART_BrushPicker.SetBrush(OldBrush);
                PART_Popup.IsOpen = false;
            }
        }

        private void PART_BrushPicker_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedBrush"))
            {
                // Binds this control's SelectedBrush to the picker's. Because the property does
                // not bind two-way by default, the binding is one-way, and it replaces any local
                // value or earlier binding here.
                this.SetBinding(BrushPickerItem.SelectedBrushProperty, new Binding() { Path = new System.Windows.PropertyPath(BrushPicker.SelectedBrushProperty), Source = PART_BrushPicker });
            }
            else if (e.PropertyName.Equals("IsShowingDialog"))
            {
                // Only GradientEditor and ImagePicker senders are read. Any other sender leaves
                // this false, which takes the restore branch.
                bool IsShowingDialog = false;
                if (sender is GradientEditor)
                    IsShowingDialog = (sender as GradientEditor).IsShowingDialog;
                else if (sender is ImagePicker)
                    IsShowingDialog = (sender as ImagePicker).IsShowingDialog;

                if (IsShowingDialog)
                {
                    // While a child dialog is up, StaysOpen stops the popup from closing as focus
                    // leaves it, and zero size hides it without closing it.
                    PART_Popup.StaysOpen = true;
                    PART_Popup.Width = 0;
                    PART_Popup.Height = 0;
                }
                else
                {
                    // Deferred at Background priority so it runs after pending dispatcher work.
                    // NaN puts the popup back to sizing to its content.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new ThreadStart(() =>
                        {
                            this.Focus();
                            PART_Popup.StaysOpen = false;
                            PART_Popup.Width = Double.NaN;
                            PART_Popup.Height = Double.NaN;
                        }));
                }
            }
        }

        private void BrushPickerItem_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (SelecterType == BrushPickerItem.emSelecterType.Popup)
            {
                // SetCurrentValue loads the picker without removing any binding on its
                // SelectedBrush.
                PART_BrushPicker.SetCurrentValue(BrushPicker.SelectedBrushProperty, SelectedBrush);
                PART_Popup.IsOpen = true;
            }
            else if (SelecterType == BrushPickerItem.emSelecterType.PopupWindow)
            {
                PopupBrushPicker ucBrushPicker = new PopupBrushPicker();
                ucBrushPicker.InitParameters(SelectedBrush);
                winWindow win = new winWindow(ucBrushPicker, winWindow.emWindowMode.OkCancel);
                if (win.ShowDialog())
                {
                    // The result is read from a shared value list, and only when the dialog
                    // returns true.
                    SelectedBrush = absAppInfo.tmpVariables.Values[0];
                }
            }
        }


        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            // Takes focus when the control becomes visible, before the base handler runs.
            if (!this.IsFocused && e.Property == BrushPickerItem.IsVisibleProperty && (bool)e.NewValue)
                this.Focus();

            base.OnPropertyChanged(e);

            if (e.Property == SelectedBrushProperty)
            {
                // SetCurrentValue keeps any binding on EditValue in place.
                this.SetCurrentValue(EditValueProperty, SelectedBrush);
                WriteBrushString();
            }
            else if (e.Property == EditValueProperty)
            {
                this.SetCurrentValue(SelectedBrushProperty, EditValue);
            }
            else if (e.Property == BrushPickerItem.IsEditingProperty)
            {
                // IsEditing is the only property that is forwarded to PropertyChanged listeners.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(e.Property.Name));
                }
            }
        }

        private void WriteBrushString()
        {
            if (SelectedBrush == null)
            {
                // A null brush is labelled the same as a transparent one.
                this.SetValue(BrushPickerItem.SelectedBrushStringProperty, "Transparent");
            }
            else
            {
                if (SelectedBrush is SolidColorBrush)
                {
                    if ((SelectedBrush as SolidColorBrush).Color == Colors.Transparent)
                    {
                        this.SetValue(BrushPickerItem.SelectedBrushStringProperty, "Transparent");
                        return;
                    }

                    // Before the template is applied, the label for a non-transparent solid brush
                    // keeps its previous value.
                    if (PART_BrushPicker != null)
                    {
                        ColorPicker colorPicker = PART_BrushPicker.GetColorPicker();
                        if (colorPicker == null)
                        {
                            // Color.ToString gives #AARRGGBB, so opaque red becomes "#FFFF0000".
                            this.SetCurrentValue(BrushPickerItem.SelectedBrushStringProperty, (SelectedBrush as SolidColorBrush).Color.ToString());
                        }
                        else
                        {
                            // Binds the label to the color picker's hex text, so it follows edits
                            // made in the picker.
                            this.SetBinding(BrushPickerItem.SelectedBrushStringProperty, new Binding() { Path = new System.Windows.PropertyPath(ColorPicker.HexadecimalStringProperty), Source = colorPicker });
                        }
                    }
                }
                else if (SelectedBrush is LinearGradientBrush)
                    this.SetValue(BrushPickerItem.SelectedBrushStringProperty, "LinearGradientBrush");
                else if (SelectedBrush is RadialGradientBrush)
                    this.SetValue(BrushPickerItem.SelectedBrushStringProperty, "RadialGradientBrush");
                else if (SelectedBrush is ImageBrush)
                    this.SetValue(BrushPickerItem.SelectedBrushStringProperty, "ImageBrush");
            }
        }

        /// <summary>
        /// Raised only for IsEditing, from OnPropertyChanged.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

    }
}
