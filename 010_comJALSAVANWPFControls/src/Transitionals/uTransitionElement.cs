/*
 * A subclass of TransitionElement that adds nothing; its constructor only calls the base.
 */
using Transitionals;
using Transitionals.Controls;

namespace com.JALSAVAN.WPF.Controls.Transitionals
{
    public class uTransitionElement : TransitionElement
    {
        public uTransitionElement()
            : base()
        {
        }
    }
}
