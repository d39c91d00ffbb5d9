/*
 * Declares a template-driven WPF control with one bindable brush property.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Converters;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class uNode : Control
    {
        public uNode()
        {
        }

        private void NodeControl_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public static readonly DependencyProperty NodeBrushProperty;
        /// <summary>
        /// Registers NodeBrush with no default metadata, so it reads as null until it is set or
        /// bound.
        /// </summary>
        static uNode()
        {

            NodeBrushProperty = DependencyProperty.Register("NodeBrush", typeof(Brush),
             typeof(uNode));

            // Overriding the default style key makes WPF look up a theme style keyed by uNode
            // rather than Control's style; this style supplies the control's visual template.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uNode),
             new FrameworkPropertyMetadata(typeof(uNode)));
        }
        public Brush NodeBrush
        {
            get { return (Brush)GetValue(NodeBrushProperty); }
            set { SetValue(NodeBrushProperty, value); }
        }
    }
}
