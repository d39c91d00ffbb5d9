using System.Windows;
using com.JALSAVAN.WPF.Controls.Transitionals;

namespace com.JALSAVAN.WPF.Controls.TransitionalEffect
{
    /// <summary>
    /// Transition host of the view player: a uTransitionElement whose transitions can be switched
    /// off, so a new view simply replaces the old one.
    /// </summary>
    public class TransitionControl : uTransitionElement
    {
        public static readonly DependencyProperty IsTransitionEnabledProperty =
            DependencyProperty.Register("IsTransitionEnabled", typeof(bool), typeof(TransitionControl), new PropertyMetadata(true));

        public bool IsTransitionEnabled
        {
            get { return (bool)GetValue(IsTransitionEnabledProperty); }
            set { SetValue(IsTransitionEnabledProperty, value); }
        }
    }
}
