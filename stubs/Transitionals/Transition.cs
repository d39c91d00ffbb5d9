// Stand-in for Transitionals.Transition of the Transitionals library (not available): only the type the
// code names; it runs no transition.
using System.Windows;

namespace Transitionals
{
    public abstract class Transition : DependencyObject
    {
    }
}
