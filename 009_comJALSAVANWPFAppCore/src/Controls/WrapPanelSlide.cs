using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// <see cref="WrapPanel"/>의 새로운 구현이며, <see cref="UIElement"/>의 모션에 대한 애니메이션을 지원합니다.
    /// </summary>
    public class WrapPanelSlide : WrapPanel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WrapPanelSlide"/> class.
        /// </summary>
        public WrapPanelSlide()
        {
            //initialize and reset dependency properties
            this.ResetPropsUsingDefaultAttributes(false);

            // Seconds is read only once, here. Changing it after construction does not change the
            // animation duration. This must run after the reset call above, so Seconds holds the
            // value that call assigned.
            var behavior = new Microsoft.Expression.Interactivity.Layout.FluidMoveBehavior();
            behavior.Duration = new Duration(TimeSpan.FromSeconds(Seconds));
            // Children scope animates the panel's items as they move between wrap positions, not
            // the panel itself.
            behavior.AppliesTo = Microsoft.Expression.Interactivity.Layout.FluidMoveScope.Children;
            behavior.EaseX = new CircleEase { EasingMode = EasingMode.EaseInOut };
            behavior.EaseY = new CircleEase { EasingMode = EasingMode.EaseInOut };

            var behaviorCollections = System.Windows.Interactivity.Interaction.GetBehaviors(this);
            behaviorCollections.Add(behavior);
        }

        /// <summary>
        /// 모션 애니메이션 수행 시간을 설정합니다.
        /// </summary>
        [System.ComponentModel.Category("Extends")]
        [System.ComponentModel.DefaultValue(0.5d)]
        public double Seconds { get; set; }
    }
}
