// Stand-in for Transitionals.Controls.TransitionElement of the Transitionals library (not available):
// a plain content host that shows its content without any transition.
using System.Windows.Controls;

namespace Transitionals.Controls
{
    public class TransitionElement : ContentControl
    {
    }
}
