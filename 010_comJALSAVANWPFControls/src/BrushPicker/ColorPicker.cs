using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// Picks a colour with one slider per channel (alpha, red, green, blue); SelectedColor and
    /// its "#AARRGGBB" text HexadecimalString follow each other.
    /// </summary>
    [TemplatePart(Name = "PART_AlphaColorSlider", Type = typeof(ColorSlider))]
    [TemplatePart(Name = "PART_RedColorSlider", Type = typeof(ColorSlider))]
    [TemplatePart(Name = "PART_GreenColorSlider", Type = typeof(ColorSlider))]
    [TemplatePart(Name = "PART_BlueColorSlider", Type = typeof(ColorSlider))]
    public class ColorPicker : Control
    {
        public static readonly DependencyProperty SelectedColorProperty =
            DependencyProperty.Register("SelectedColor", typeof(Color), typeof(ColorPicker),
            new FrameworkPropertyMetadata(Colors.White, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnSelectedColorChanged));
        public static readonly DependencyProperty HexadecimalStringProperty =
            DependencyProperty.Register("HexadecimalString", typeof(string), typeof(ColorPicker),
            new FrameworkPropertyMetadata("#FFFFFFFF", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnHexadecimalStringChanged));

        private ColorSlider PART_AlphaColorSlider;
        private ColorSlider PART_RedColorSlider;
        private ColorSlider PART_GreenColorSlider;
        private ColorSlider PART_BlueColorSlider;
        private bool isUpdating;

        static ColorPicker()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPicker), new FrameworkPropertyMetadata(typeof(ColorPicker)));
        }

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set { SetValue(SelectedColorProperty, value); }
        }

        public string HexadecimalString
        {
            get { return (string)GetValue(HexadecimalStringProperty); }
            set { SetValue(HexadecimalStringProperty, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PART_AlphaColorSlider = GetTemplateChild("PART_AlphaColorSlider") as ColorSlider;
            PART_RedColorSlider = GetTemplateChild("PART_RedColorSlider") as ColorSlider;
            PART_GreenColorSlider = GetTemplateChild("PART_GreenColorSlider") as ColorSlider;
            PART_BlueColorSlider = GetTemplateChild("PART_BlueColorSlider") as ColorSlider;
            foreach (ColorSlider slider in new[] { PART_AlphaColorSlider, PART_RedColorSlider, PART_GreenColorSlider, PART_BlueColorSlider })
            {
                if (slider != null) slider.ValueChanged += ColorSlider_ValueChanged;
            }
            UpdateSliders(SelectedColor);
        }

        private static void OnSelectedColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker colorPicker = (ColorPicker)d;
            Color color = (Color)e.NewValue;
            colorPicker.SetCurrentValue(HexadecimalStringProperty, color.ToString());
            colorPicker.UpdateSliders(color);
        }

        /// <summary>
        /// Text that is not a colour is put back to the previous value.
        /// </summary>
        private static void OnHexadecimalStringChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ColorPicker colorPicker = (ColorPicker)d;
            try
            {
                Color color = (Color)ColorConverter.ConvertFromString((string)e.NewValue);
                if (color != colorPicker.SelectedColor) colorPicker.SetCurrentValue(SelectedColorProperty, color);
            }
            catch
            {
                colorPicker.SetCurrentValue(HexadecimalStringProperty, e.OldValue);
            }
        }

        private void UpdateSliders(Color color)
        {
            if (PART_RedColorSlider == null || PART_GreenColorSlider == null || PART_BlueColorSlider == null || PART_AlphaColorSlider == null) return;
            isUpdating = true;
            PART_AlphaColorSlider.Value = color.A;
            PART_RedColorSlider.Value = color.R;
            PART_GreenColorSlider.Value = color.G;
            PART_BlueColorSlider.Value = color.B;
            PART_RedColorSlider.LeftColor = Color.FromRgb(0, color.G, color.B);
            PART_RedColorSlider.RightColor = Color.FromRgb(255, color.G, color.B);
            PART_GreenColorSlider.LeftColor = Color.FromRgb(color.R, 0, color.B);
            PART_GreenColorSlider.RightColor = Color.FromRgb(color.R, 255, color.B);
            PART_BlueColorSlider.LeftColor = Color.FromRgb(color.R, color.G, 0);
            PART_BlueColorSlider.RightColor = Color.FromRgb(color.R, color.G, 255);
            PART_AlphaColorSlider.LeftColor = Color.FromArgb(0, color.R, color.G, color.B);
            PART_AlphaColorSlider.RightColor = Color.FromArgb(255, color.R, color.G, color.B);
            isUpdating = false;
        }

        private void ColorSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (isUpdating || PART_RedColorSlider == null || PART_GreenColorSlider == null || PART_BlueColorSlider == null || PART_AlphaColorSlider == null) return;
            SetCurrentValue(SelectedColorProperty, Color.FromArgb((byte)PART_AlphaColorSlider.Value, (byte)PART_RedColorSlider.Value,
                (byte)PART_GreenColorSlider.Value, (byte)PART_BlueColorSlider.Value));
        }
    }
}
