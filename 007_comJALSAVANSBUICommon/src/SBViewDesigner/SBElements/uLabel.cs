using System.Windows;
using System.Windows.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Text block of the Label, Header, Body and DataLabel elements: a bordered box with rounded
    /// corners; its look comes from the default style keyed on uLabel (Themes/Generic.xaml).
    /// </summary>
    public class uLabel : Control
    {
        #region DependencyProperty

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(uLabel), new UIPropertyMetadata(null));

        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(uLabel), new UIPropertyMetadata(new CornerRadius()));

        #endregion

        static uLabel()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(uLabel), new FrameworkPropertyMetadata(typeof(uLabel)));
        }

        #region Property Wrapper

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        #endregion
    }
}
