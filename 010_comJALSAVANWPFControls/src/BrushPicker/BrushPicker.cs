/*
 * Builds a brush from a four-page tab control: transparent, solid color, gradient and image, with
 * an opacity slider alongside. OnApplyTemplate fetches the template parts and wires tab changes,
 * gradient and image notifications and the image file dialog. It then snapshots the current
 * SelectedBrush and moves the tabs and pickers to match it. Switching tabs rebuilds SelectedBrush
 * from the part on that page. SelectedBrush and EditValue copy into each other in
 * OnPropertyChanged, and a new SelectedBrush rebinds the slider and raises PropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// A WPF Brush Picker.
    /// </summary>
    public class BrushPicker : Control
    {
        /// <summary>
        /// Set true only once OnApplyTemplate has fetched and wired the parts;
        /// SetPartsByDefaultBrush does nothing before then.
        /// </summary>
        private bool IsPartsLoaded = false;

        /// <summary>
        /// SelectedBrushProperty represents the dependency property of SelectedBrush.
        /// </summary>
        public static readonly DependencyProperty SelectedBrushProperty = DependencyProperty.Register("SelectedBrush", typeof(Brush), typeof(BrushPicker), new UIPropertyMetadata(null));

        /// <summary>
        /// Kept equal to SelectedBrush in both directions by OnPropertyChanged; the echoed
        /// SetCurrentValue meets an equal value, so WPF raises no further change and the pair does
        /// not loop.
        /// </summary>
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(Brush), typeof(BrushPicker), new UIPropertyMetadata(null));

        /// <summary>
        /// Clone of SelectedBrush taken at template time; BrushChanged only checks it for null, to
        /// decide whether the slider's opacity goes onto a new solid brush.
        /// </summary>
        private Brush DefaultBrush;

        static BrushPicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrushPicker), new FrameworkPropertyMetadata(typeof(BrushPicker)));
        }

        #region Parts

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Parts are fetched with "as", so a missing part is null; the lines below dereference
            // every one, so the template must supply all five with these names and types.
            PART_TabControl = this.GetTemplateChild("PART_TabControl") as TabControl;
            PART_ColorPicker = this.GetTemplateChild("PART_ColorPicker") as ColorPicker;
            PART_GradientPicker = this.GetTemplateChild("PART_GradientPicker") as GradientPicker;
            PART_ImagePicker = this.GetTemplateChild("PART_ImagePicker") as ImagePicker;
            PART_Opacity = this.GetTemplateChild("PART_Opacity") as Slider;

            PART_TabControl.SelectionChanged += new SelectionChangedEventHandler(PART_TabControl_SelectionChanged);
            PART_GradientPicker.PropertyChanged += PARTs_PropertyChanged;
            // Besides relaying the notification, an EditValue change in the image picker is pushed
            // straight into SelectedBrush, so choosing a file updates the selection without a tab
            // change.
            PART_ImagePicker.PropertyChanged += (sender, e) =>
            {
                PARTs_PropertyChanged(sender, e);

                if (e.PropertyName.Equals("EditValue"))
                {
                    this.SetCurrentValue(BrushPicker.SelectedBrushProperty, PART_ImagePicker.EditValue);
                }
            };
            PART_ImagePicker.ImagePathDialogEventEvent += PART_ImagePicker_ImagePathDialogEventEvent;

            IsPartsLoaded = true;

            if (SelectedBrush != null)
                DefaultBrush = (SelectedBrush.Clone());

            // Source is the brush object itself, so the slider follows this brush only;
            // OnPropertyChanged rebinds it whenever SelectedBrush is replaced.
            PART_Opacity.SetBinding(Slider.ValueProperty, new Binding { Path = new PropertyPath(SolidColorBrush.OpacityProperty), Source = SelectedBrush });

            // Selecting a tab here can fire SelectionChanged and so BrushChanged, which replaces
            // SelectedBrush with one built from the matching part.
            SetPartsByDefaultBrush();

        }

        /// <summary>
        /// A handler attached to this control's event takes priority; otherwise the image picker's
        /// own file dialog runs. A true result means filePath was filled.
        /// </summary>
        bool PART_ImagePicker_ImagePathDialogEventEvent(ref string filePath)
        {
            if (ImagePathDialogEventEvent != null)
            {
                return ImagePathDialogEventEvent(this, ref filePath);
            }
            else
            {
                return PART_ImagePicker.ShowgFileDialog(ref filePath);
            }
        }


        public delegate bool ImagePathDialogEventEventHandler(object sender, ref string filePath);
        public event ImagePathDialogEventEventHandler ImagePathDialogEventEvent;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The sender is the gradient or image part that raised the change, not this control.
        /// </summary>
        void PARTs_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(sender, e);
        }

        void PART_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BrushChanged();
        }

        /// <summary>
        /// Maps the tab index to a brush: 0 gives Brushes.Transparent, 1 a new solid brush, 2 the
        /// gradient picker's brush object, 3 the image picker's EditValue. Any other index leaves
        /// SelectedBrush unchanged.
        /// </summary>
        void BrushChanged()
        {
            if (PART_TabControl == null)
                return;
            if (PART_TabControl.SelectedIndex == 0)
            {
                this.SetCurrentValue(BrushPicker.SelectedBrushProperty, Brushes.Transparent);
            }
            else if (PART_TabControl.SelectedIndex == 1)
            {
                SolidColorBrush result = new SolidColorBrush();
                // Opacity is copied from the slider only when a brush existed at template time.
                if(DefaultBrush != null)
                    result.Opacity=PART_Opacity.Value;
                // Bound rather than copied, so later color picks change this same brush without
                // another tab change.
                BindingOperations.SetBinding(result, SolidColorBrush.ColorProperty, new Binding { Path = new System.Windows.PropertyPath(ColorPicker.SelectedColorProperty), Source = PART_ColorPicker });

                this.SetCurrentValue(BrushPicker.SelectedBrushProperty, result);
            }
            else if (PART_TabControl.SelectedIndex == 2)
            {
                this.SetCurrentValue(BrushPicker.SelectedBrushProperty, PART_GradientPicker.GradientBrush);
            }
            else if (PART_TabControl.SelectedIndex == 3)
            {
                this.SetCurrentValue(BrushPicker.SelectedBrushProperty, PART_ImagePicker.EditValue);
            }
        }





        TabControl PART_TabControl { get; set; }

        ColorPicker PART_ColorPicker { get; set; }

        GradientPicker PART_GradientPicker { get; set; }

        ImagePicker PART_ImagePicker { get; set; }

        Slider PART_Opacity { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected brush. Via DependencyProperty.
        /// </summary>
        public Brush SelectedBrush
        {
            get { return (Brush)GetValue(SelectedBrushProperty); }
            set { SetValue(SelectedBrushProperty, value); }
        }

        public Brush EditValue
        {
            get { return (Brush)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        #endregion

        /// <summary>
        /// Gaining visibility pulls keyboard focus onto the picker.
        /// </summary>
        protected override void OnPropertyChanged(System.Windows.DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsFocused && e.Property == UIElement.IsVisibleProperty && (bool)e.NewValue)
            {
                Focus();
            }
            base.OnPropertyChanged(e);

            if (e.Property == SelectedBrushProperty)
            {
                SetCurrentValue(BrushPicker.EditValueProperty, SelectedBrush);

                if (e.OldValue == e.NewValue)
                    return;

                if (PART_Opacity != null)
                {
                    // The new brush replaces the slider's source so opacity edits act on the
                    // current selection.
                    PART_Opacity.SetBinding(System.Windows.Controls.Slider.ValueProperty, new Binding { Path = new PropertyPath(System.Windows.Media.SolidColorBrush.OpacityProperty), Source = SelectedBrush });
                }


                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("SelectedBrush"));
            }
            else if (e.Property == EditValueProperty)
            {
                // Editing EditValue is the way back into SelectedBrush, which then runs the branch
                // above.
                SetCurrentValue(BrushPicker.SelectedBrushProperty, EditValue);
            }
        }




        /// <summary>
        /// Moves the parts to show SelectedBrush: a transparent solid color picks tab 0, another
        /// solid color sets the color picker and tab 1, and gradient or image brushes bind that
        /// picker to SelectedBrush and pick tab 2 or 3. A null or other brush leaves the tabs as
        /// they are.
        /// </summary>
        private void SetPartsByDefaultBrush()
        {
            if (!IsPartsLoaded)
                return;

            if (SelectedBrush as SolidColorBrush != null)
            {
                if ((SelectedBrush as SolidColorBrush).Color == Colors.Transparent)
                {
                    PART_TabControl.SelectedIndex = 0;
                    return;
                }
                // The color is set before the tab switch so that the brush BrushChanged builds is
                // bound to the right color from the start.
                PART_ColorPicker.SetCurrentValue(ColorPicker.SelectedColorProperty, (SelectedBrush as SolidColorBrush).Color);
                PART_TabControl.SelectedIndex = 1;

            }
            else if (SelectedBrush as GradientBrush != null)
            {
                PART_GradientPicker.SetBinding(GradientPicker.GradientBrushProperty, new Binding { Path = new PropertyPath(BrushPicker.SelectedBrushProperty), Source = this });
                PART_TabControl.SelectedIndex = 2;
            }
            else if (SelectedBrush as ImageBrush != null)
            {
                PART_ImagePicker.SetBinding(ImagePicker.SelectedImageBrushProperty, new Binding { Path = new PropertyPath(BrushPicker.SelectedBrushProperty), Source = this });
                PART_TabControl.SelectedIndex = 3;
            }

        }


        /// <summary>
        /// Returns null until the template has been applied.
        /// </summary>
        public ColorPicker GetColorPicker()
        {
            return PART_ColorPicker;
        }

        /// <summary>
        /// Like SetPartsByDefaultBrush, but it works from the argument and pushes values with
        /// SetCurrentValue instead of bindings. It needs the template applied, since
        /// PART_TabControl is used directly. A null brush selects tab 0, which by way of
        /// BrushChanged turns the selection into Transparent when the index changes.
        /// </summary>
        public void SetBrush(Brush brush)
        {
            SelectedBrush = brush;

            if (brush == null)
                PART_TabControl.SelectedIndex = 0;

            if (brush as SolidColorBrush != null)
            {
                if ((SelectedBrush as SolidColorBrush).Color == Colors.Transparent)
                {
                    PART_TabControl.SelectedIndex = 0;
                    return;
                }
                PART_ColorPicker.SetCurrentValue(ColorPicker.SelectedColorProperty, (SelectedBrush as SolidColorBrush).Color);
                PART_TabControl.SelectedIndex = 1;

            }
            else if (brush as GradientBrush != null)
            {
                PART_GradientPicker.SetCurrentValue(GradientPicker.GradientBrushProperty, brush);
                PART_TabControl.SelectedIndex = 2;
            }
            else if (brush as ImageBrush != null)
            {
                PART_ImagePicker.SetCurrentValue(ImagePicker.SelectedImageBrushProperty, brush);
                PART_TabControl.SelectedIndex = 3;
            }
        }



    }
}
