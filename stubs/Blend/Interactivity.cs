// Stand-in for the behaviour types of the Blend SDK (System.Windows.Interactivity and
// Microsoft.Expression.Interactivity.Layout), not available: behaviours are taken but not kept, and
// animate nothing.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Animation;

namespace System.Windows.Interactivity
{
    public abstract class Behavior : DependencyObject
    {
    }

    public sealed class BehaviorCollection : Collection<Behavior>
    {
    }

    public static class Interaction
    {
        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            return new BehaviorCollection();
        }
    }
}

namespace Microsoft.Expression.Interactivity.Layout
{
    public enum FluidMoveScope
    {
        Children
    }

    public sealed class FluidMoveBehavior : System.Windows.Interactivity.Behavior
    {
        public Duration Duration { get; set; }
        public FluidMoveScope AppliesTo { get; set; }
        public IEasingFunction EaseX { get; set; }
        public IEasingFunction EaseY { get; set; }
    }
}
