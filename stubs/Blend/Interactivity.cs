// Stand-in for the behaviour types of the Blend SDK (System.Windows.Interactivity and
// Microsoft.Expression.Interactivity.Layout), not available: behaviours are kept per element but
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
        private static readonly DependencyProperty BehaviorsProperty = DependencyProperty.RegisterAttached("ShadowBehaviors", typeof(BehaviorCollection), typeof(Interaction));

        public static BehaviorCollection GetBehaviors(DependencyObject obj)
        {
            BehaviorCollection behaviors = (BehaviorCollection)obj.GetValue(BehaviorsProperty);
            if (behaviors == null)
            {
                behaviors = new BehaviorCollection();
                obj.SetValue(BehaviorsProperty, behaviors);
            }
            return behaviors;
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
