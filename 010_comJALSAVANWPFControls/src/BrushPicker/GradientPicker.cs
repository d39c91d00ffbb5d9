/*
 * Implements a gradient brush editor control that connects a gradient editor, a linear/radial type
 * list, four color channel sliders, a hexadecimal color box and a tab control once its template is
 * applied. The selected gradient stop's color flows into the sliders and the hex text, and moving
 * a slider or committing hex text writes the color back into that stop. GradientBrush and
 * EditValue mirror each other, and the brush is two-way bound to the editor part. Switching the
 * type rebuilds the brush with the same stops, and brush changes in turn keep the type list
 * selection in step.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// Parts are looked up by name in OnApplyTemplate, including the type list, hex text box and
    /// tab control, which are not declared in these attributes. Every part other than the gradient
    /// editor is used without a null check, so the template must supply them.
    /// </summary>
    [TemplatePart(Name = "PART_RedColorSlider", Type = typeof(ColorSlider))]
    [TemplatePart(Name = "PART_AlphaColorSlider", Type = typeof(ColorSlider))]
	[TemplatePart(Name = "PART_BlueColorSlider", Type = typeof(ColorSlider))]
	[TemplatePart(Name = "PART_GradientEditor", Type = typeof(GradientEditor))]
    [TemplatePart(Name = "PART_GreenColorSlider", Type = typeof(ColorSlider))]
    public class GradientPicker : Control
    {
        /// <summary>
        /// Holds the brush being edited. Once the template is applied it is two-way bound to the
        /// gradient editor's brush, and OnPropertyChanged copies every change into EditValue.
        /// </summary>
        public static readonly DependencyProperty GradientBrushProperty =
                DependencyProperty.Register("GradientBrush", typeof(GradientBrush), typeof(GradientPicker),
                                    new UIPropertyMetadata(null));
        /// <summary>
        /// Mirrors GradientBrush: OnPropertyChanged sets each from the other. Writing back the same
        /// instance raises no further change, so the copying stops after one round.
        /// </summary>
        public static readonly DependencyProperty EditValueProperty =
               DependencyProperty.Register("EditValue", typeof(GradientBrush), typeof(GradientPicker),
                                   new UIPropertyMetadata(null));

        static GradientPicker()
        {
            // Points the default style lookup at this type, so the theme style for GradientPicker
            // supplies the template.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(GradientPicker), new FrameworkPropertyMetadata(typeof(GradientPicker)));
        }
        public GradientPicker()
        {

        }

        /// <summary>
        /// Runs whenever a template is applied. It fetches the parts, hooks their events, seeds the
        /// slider backgrounds, then selects the type entry that matches the current brush.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            #region PARTS LOADED

            //Load PART_GradientEditor, Bind to GradientBrush 2 Ways
            PART_GradientEditor = this.GetTemplateChild(nameof(PART_GradientEditor)) as GradientEditor;
            if (PART_GradientEditor != null)
            {
                PART_GradientEditor.PropertyChanged += PARTs_PropertyChanged;
                // The editor receives the current brush before the binding below is created. A
                // two-way binding first copies the source value into the target, so without this
                // step the picker's brush would be replaced by whatever the editor held.
                PART_GradientEditor.SetValue(GradientEditor.GradientBrushProperty, this.GradientBrush);
                PART_GradientEditor.SelectedGradientStopChanged += PART_GradientEditor_SelectedGradientStopChanged;

                SetBinding(GradientBrushProperty, new Binding() { Path = new PropertyPath(GradientEditor.GradientBrushProperty), Source = PART_GradientEditor, Mode = BindingMode.TwoWay });
            }

            //Load PART_GradientType
            PART_GradientType = this.GetTemplateChild(nameof(PART_GradientType)) as ListBox;
            PART_GradientType.SelectionChanged += PART_GradientType_SelectionChanged;

            //Load ColorSliders
            PART_RedColorSlider = this.GetTemplateChild(nameof(PART_RedColorSlider)) as ColorSlider;
            PART_GreenColorSlider = this.GetTemplateChild(nameof(PART_GreenColorSlider)) as ColorSlider;
            PART_BlueColorSlider = this.GetTemplateChild(nameof(PART_BlueColorSlider)) as ColorSlider;
            PART_AlphaColorSlider = this.GetTemplateChild(nameof(PART_AlphaColorSlider)) as ColorSlider;

            // All four sliders route to one handler, which rebuilds the whole color from all four
            // slider values.
            PART_RedColorSlider.ValueChanged += ColorSlider_ValueChanged;
            PART_GreenColorSlider.ValueChanged += ColorSlider_ValueChanged;
            PART_BlueColorSlider.ValueChanged += ColorSlider_ValueChanged;
            PART_AlphaColorSlider.ValueChanged += ColorSlider_ValueChanged;

            //Load PART_Hexadecimal
            PART_HexaStringColor = this.GetTemplateChild(nameof(PART_HexaStringColor)) as TextBox;
            // TextBox.Text bindings are two-way by default but push back only on lost focus, so
            // the KeyUp handler below also lets Return commit the text.
            PART_HexaStringColor.SetBinding(TextBox.TextProperty, new Binding() { Path = new PropertyPath(HexadecimalStringProperty), Source = this });
            PART_HexaStringColor.KeyUp += PART_HexaStringColor_KeyUp;

            PART_TabControl = this.GetTemplateChild(nameof(PART_TabControl)) as TabControl;
            PART_TabControl.SelectionChanged += PART_TabControl_SelectionChanged;
            #endregion

            #region INIT ON PARTS LOADED
            // Sets the starting strips before any stop is selected: each RGB slider is a solid
            // strip of its own channel, and the alpha slider fades from transparent to white.
            SetColorSliderBackground(PART_RedColorSlider, Colors.Red, Colors.Red);
            SetColorSliderBackground(PART_GreenColorSlider, Colors.Green, Colors.Green);
            SetColorSliderBackground(PART_BlueColorSlider, Colors.Blue, Colors.Blue);
            SetColorSliderBackground(PART_AlphaColorSlider, Colors.Transparent, Colors.White);

            // Set before SelectedIndex is touched, so the selection handler is no longer
            // suppressed and can build or convert the brush.
            IsPartsLoaded = true;
            // A null brush selects the linear entry; when that actually changes the selection, the
            // handler creates a default linear brush. A brush that is neither linear nor radial
            // leaves the selection untouched.
            if (GradientBrush == null)
                PART_GradientType.SelectedIndex = 0;
            else
            {
                if (GradientBrush is LinearGradientBrush)
                    PART_GradientType.SelectedIndex = 0;
                else if (GradientBrush is RadialGradientBrush)
                    PART_GradientType.SelectedIndex = 1;
            }
            #endregion
        }
        /// <summary>
        /// Guards handlers that need the parts; it stays false until the first template application
        /// has fetched them.
        /// </summary>
        private bool IsPartsLoaded = false;

        //FORWARD PART_PropertyChanged
        public void PARTs_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises the gradient editor's notifications with the editor still as sender, so
            // listeners see the editor's own property names.
            if (this.PropertyChanged != null)
                this.PropertyChanged(sender, e);
        }
        public event PropertyChangedEventHandler PropertyChanged;

        private void PART_TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selecting the second tab only shows a message and snaps back to the first, so that
            // tab never stays selected.
            if (PART_TabControl.SelectedIndex == 1)
            {
				WindowsHelper.MsgBox준비중();
				PART_TabControl.SelectedIndex = 0;
			}
		}

        //To change Gradient Type and keep the GradientStops
        private void PART_GradientType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignores selection changes raised while the template is still being hooked up.
            if (!IsPartsLoaded) return;
            // Index 0 means linear and any other index means radial. A null brush gets a White to
            // DimGray default, with the linear one running from (1,1) to (0,0), and an existing
            // brush of the other kind is rebuilt.
            if (PART_GradientType.SelectedIndex == 0)
            {
                //Init on NULL
                if (GradientBrush == null)
                    GradientBrush = new LinearGradientBrush(Colors.White, Colors.DimGray, new Point(1, 1), new Point(0, 0));
                else
                {
                    if (GradientBrush is RadialGradientBrush)
                    {
                        // The stops are cloned before the brush is replaced, so the new brush gets
                        // its own collection. Only the stops carry over; start and end points or
                        // center fall back to the new brush's defaults.
                        var r = GradientBrush.GradientStops.Clone();
                        // Assigning the property runs OnPropertyChanged first, which updates
                        // EditValue and the editor binding. The next line then reaches the new
                        // brush through the getter to attach the stops.
                        GradientBrush = new LinearGradientBrush();
                        GradientBrush.GradientStops = r;
                    }
                }
            }
            else
            {
                //Init on NULL
                if (GradientBrush == null)
                    GradientBrush = new RadialGradientBrush(Colors.White, Colors.DimGray);
                else
                {
                    if (GradientBrush is LinearGradientBrush)
                    {
                        var r = GradientBrush.GradientStops.Clone();
                        GradientBrush = new RadialGradientBrush();
                        GradientBrush.GradientStops = r;
                    }
                }
            }
        }
        private void PART_HexaStringColor_KeyUp(object sender, KeyEventArgs e)
        {
            // Return pushes the typed text into HexadecimalString at once, and that property's
            // callback parses it and applies or rejects it.
            if (e.Key == Key.Return)
                PART_HexaStringColor.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        #region PART_PROPERTIES
        /// <summary>
        /// Template parts, null until OnApplyTemplate runs.
        /// </summary>
        private GradientEditor PART_GradientEditor { get; set; }
        private ListBox PART_GradientType { get; set; }
        private ColorSlider PART_RedColorSlider { get; set; }
        private ColorSlider PART_GreenColorSlider { get; set; }
        private ColorSlider PART_BlueColorSlider { get; set; }
        private ColorSlider PART_AlphaColorSlider { get; set; }
        private TextBox PART_HexaStringColor { get; set; }
        private TabControl PART_TabControl { get; set; }
        #endregion

        #region PROPERTIES
        public GradientBrush GradientBrush
        {
            get { return (GradientBrush)GetValue(GradientBrushProperty); }
            set { SetValue(GradientBrushProperty, value); }
        }
        public GradientBrush EditValue
        {
            get { return (GradientBrush)GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            //Focus then visible, for enable KeyDown and KeyUp
            if (!this.IsFocused && e.Property == IsVisibleProperty && (bool)e.NewValue == true)
                this.Focus();

            base.OnPropertyChanged(e);

            // After a brush change, EditValue is refreshed and the type list is moved to match the
            // brush's kind. The index is changed only when it differs, so no needless
            // SelectionChanged is raised.
            if (e.Property == GradientBrushProperty)
            {
                //Raise EditValue Event
                this.SetValue(EditValueProperty, this.GradientBrush);

                // Before the template is applied there is no type list to sync.
                if (PART_GradientType == null) return;

                //TOGGLE LinearRadialPART on code behind (not ClickMode issue on Toggle Button)
                if (GradientBrush is LinearGradientBrush && PART_GradientType.SelectedIndex != 0)
                    PART_GradientType.SelectedIndex = 0;
                else if (GradientBrush is RadialGradientBrush && PART_GradientType.SelectedIndex != 1)
                    PART_GradientType.SelectedIndex = 1;
            }
            else if (e.Property == EditValueProperty)
            {
                //Raise GradientBrushProperty
                this.SetValue(GradientBrushProperty, this.EditValue);
            }
        }
        #endregion

        #region GRADIENTEDITOR EVENTS
        /// <summary>
        /// Sets the two end colors that a ColorSlider uses for its background strip.
        /// </summary>
        private void SetColorSliderBackground(ColorSlider colorSlider, Color leftColor, Color rightColor)
        {
            colorSlider.LeftColor = leftColor;
            colorSlider.RightColor = rightColor;
        }
        private void PART_GradientEditor_SelectedGradientStopChanged(object sender, GradientStop OldValue, GradientStop NewValue)
        {
            // A cleared selection leaves the sliders and hex text as they were.
            if (NewValue == null) return;
            Color color = NewValue.Color;
            UndateSelectColor(color);
        }

        #endregion

        #region COLOR SLIDER EVENTS
        /// <summary>
        /// Pushes one color into every view: slider backgrounds, slider values and hex text. Each
        /// slider whose value changes raises ColorSlider_ValueChanged, so the selected stop takes
        /// each partly updated color in turn. It holds the full color after the last changed
        /// slider.
        /// </summary>
        private void UndateSelectColor(Color color)
        {
            UpdateColorSlidersBackground(color);
            UpdateRgbColors(color);
            UpdateHexadecimalString(color);
        }
        private void ColorSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Without a selected stop, moving a slider changes nothing, not even the slider
            // backgrounds or the hex text.
            if (PART_GradientEditor.SelectedGradientStop == null) return;
            //Get RGBA Color
            Color newColor = GetRgbColor();
            //Update selected stop color
            PART_GradientEditor.SelectedGradientStop.Color = newColor;
            UpdateColorSlidersBackground(newColor);
            UpdateHexadecimalString(newColor);
        }

        /// <summary>
        /// Each strip spans its channel from 0 to 255 with the other channels held at the current
        /// color. For R=10, G=200, B=30 the red strip runs from (0,200,30) to (255,200,30), and the
        /// alpha strip fades that RGB from fully transparent to opaque.
        /// </summary>
        private void UpdateColorSlidersBackground(Color color)
        {
            byte R = color.R;
            byte G = color.G;
            byte B = color.B;

            SetColorSliderBackground(PART_RedColorSlider, Color.FromRgb(0, G, B), Color.FromRgb(255, G, B));
            SetColorSliderBackground(PART_GreenColorSlider, Color.FromRgb(R, 0, B), Color.FromRgb(R, 255, B));
            SetColorSliderBackground(PART_BlueColorSlider, Color.FromRgb(R, G, 0), Color.FromRgb(R, G, 255));
            SetColorSliderBackground(PART_AlphaColorSlider, Color.FromArgb(0, R, G, B), Color.FromArgb(255, R, G, B));
        }
        private void UpdateRgbColors(Color color)
        {
            PART_RedColorSlider.Value = color.R;
            PART_GreenColorSlider.Value = color.G;
            PART_BlueColorSlider.Value = color.B;
            PART_AlphaColorSlider.Value = color.A;
        }
        /// <summary>
        /// Slider values are doubles cast to bytes, so a fractional value such as 127.9 becomes
        /// 127.
        /// </summary>
        private Color GetRgbColor()
        {
            return Color.FromArgb((byte)PART_AlphaColorSlider.Value,
                                  (byte)PART_RedColorSlider.Value,
                                  (byte)PART_GreenColorSlider.Value,
                                  (byte)PART_BlueColorSlider.Value);
        }

        #endregion

        #region Hexadecimal - Changed #FFFFFFFF

        /// <summary>
        /// Text form of the selected color shown in the hex box. It starts at opaque white, and
        /// every change goes through the callback below.
        /// </summary>
        public static readonly DependencyProperty HexadecimalStringProperty =
            DependencyProperty.Register("HexadecimalString", typeof(string), typeof(GradientPicker),
            new PropertyMetadata("#FFFFFFFF", new PropertyChangedCallback(HexadecimalStringChanged)));

        //HexadecimalStringChanged
        private static void HexadecimalStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GradientPicker gradientPicker = (GradientPicker)d;
            gradientPicker.OnHexadecimalStringChanged((string)e.OldValue, (string)e.NewValue);
        }
        /// <summary>
        /// Color.ToString gives "#AARRGGBB", so opaque red becomes "#FFFF0000", which the callback
        /// parses straight back.
        /// </summary>
        private void UpdateHexadecimalString(Color newColor)
        {
            this.SetValue(HexadecimalStringProperty, newColor.ToString());
        }
        /// <summary>
        /// The text is parsed first, even before the template is applied, so an unparseable value
        /// is rejected either way. A valid value is pushed to the sliders only once the parts
        /// exist.
        /// </summary>
        protected virtual void OnHexadecimalStringChanged(string oldValue, string newValue)
        {
            try
            {
                var color = (Color)ColorConverter.ConvertFromString(newValue);
                // Before the template is applied there are no sliders to update.
                if (!IsPartsLoaded) return;
                UndateSelectColor(color);
            }
            catch
            {
                // On a failure the previous text is restored. That write re-enters this method
                // with the previous string, which is applied again.
                this.SetValue(HexadecimalStringProperty, oldValue);
            }
        }


        #endregion

    }

}
