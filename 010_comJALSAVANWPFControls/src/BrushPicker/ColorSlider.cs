/*
 * Shows a 0–255 colour-channel slider whose background is a horizontal gradient from LeftColor to
 * RightColor. Each change to either colour property rebuilds the brush through one shared
 * callback. The constructor also builds the brush once.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// Slider over one colour channel (0-255) whose background runs from LeftColor to RightColor,
    /// so it shows the colours its values give.
    /// </summary>
    public class ColorSlider : Slider
    {
        /// <summary>
        /// Both colour properties share OnColorChanged, so changing either one replaces the whole
        /// background brush.
        /// </summary>
        public static readonly DependencyProperty LeftColorProperty =
            DependencyProperty.Register("LeftColor", typeof(Color), typeof(ColorSlider), new PropertyMetadata(Colors.Black, OnColorChanged));
        public static readonly DependencyProperty RightColorProperty =
            DependencyProperty.Register("RightColor", typeof(Color), typeof(ColorSlider), new PropertyMetadata(Colors.White, OnColorChanged));

        public ColorSlider()
        {
            // With a 0–255 range, snapping and a tick step of 1, Value only takes whole byte
            // values. LargeChange moves it 16 steps.
            Minimum = 0d;
            Maximum = 255d;
            SmallChange = 1d;
            LargeChange = 16d;
            IsSnapToTickEnabled = true;
            TickFrequency = 1d;
            // Needed because WPF does not run a property-changed callback for default values, so
            // the Black-to-White brush would otherwise never be set.
            UpdateBackground();
        }

        public Color LeftColor
        {
            get { return (Color)GetValue(LeftColorProperty); }
            set { SetValue(LeftColorProperty, value); }
        }

        public Color RightColor
        {
            get { return (Color)GetValue(RightColorProperty); }
            set { SetValue(RightColorProperty, value); }
        }

        private static void OnColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ColorSlider)d).UpdateBackground();
        }

        private void UpdateBackground()
        {
            // An angle of 0 runs the gradient left to right, so LeftColor sits at Minimum and
            // RightColor at Maximum.
            Background = new LinearGradientBrush(LeftColor, RightColor, 0d);
        }
    }
}
