using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    /// <summary>
    /// Rectangle change control with selected brush
    /// </summary>
    public class BrushRectangle : Control
    {
        /// <summary>
        /// The selected brush.
        /// </summary>
        public static readonly DependencyProperty SelectedBrushProperty;

        /// <summary>
        /// Initializes static members of the <see cref="BrushRectangle"/> class.
        /// </summary>
        static BrushRectangle()
        {
            SelectedBrushProperty = DependencyProperty.Register(
                "SelectedBrush", typeof(Brush), typeof(BrushRectangle), new UIPropertyMetadata(null));
            // Points the default style key at this type, so the control takes its look from a
            // theme style keyed by BrushRectangle.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(BrushRectangle), 
                new FrameworkPropertyMetadata(typeof(BrushRectangle)));
        }


        /// <summary>
        /// Gets or sets the selected brush.
        /// </summary>
        public Brush SelectedBrush
        {
            get { return (Brush)this.GetValue(SelectedBrushProperty); }
            set { this.SetValue(SelectedBrushProperty, value); }
        }
    }
}
