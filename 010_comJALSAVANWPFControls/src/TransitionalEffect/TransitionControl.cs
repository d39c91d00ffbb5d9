using com.JALSAVAN.WPF.Controls.Transitionals;

namespace com.JALSAVAN.WPF.Controls.TransitionalEffect
{
    /// <summary>
    /// Transition host of the view player. Its TransitionElement base (a stand-in) shows a new
    /// view without any transition, so IsTransitionEnabled is only kept for its caller.
    /// </summary>
    public class TransitionControl : uTransitionElement
    {
        public bool IsTransitionEnabled { get; set; }
    }
}
