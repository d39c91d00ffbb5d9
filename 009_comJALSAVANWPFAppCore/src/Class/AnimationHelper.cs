using System;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class AnimationHelper
    {
        /// <summary>
        /// Builds animation parts (eased out; set EasingFunction to null for a linear ramp).
        /// </summary>
        public static class PARTSCreate
        {
            public static DoubleAnimation DoubleAnimation(double from, double to, TimeSpan duration)
            {
                return new DoubleAnimation(from, to, duration) { EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut } };
            }

            /// <summary>
            /// From the current value to "to", starting after beginTime (at once when null).
            /// </summary>
            public static DoubleAnimation DoubleAnimation(double to, TimeSpan duration, TimeSpan? beginTime)
            {
                return new DoubleAnimation(to, duration) { BeginTime = beginTime ?? TimeSpan.Zero, EasingFunction = new QuadraticEase { EasingMode = EasingMode.EaseOut } };
            }
        }

        /// <summary>
        /// Slides of a TranslateTransform.
        /// </summary>
        public static class Translate
        {
            public static void SlideX(TranslateTransform translate, DoubleAnimation animation)
            {
                translate.BeginAnimation(TranslateTransform.XProperty, animation);
            }

            public static void SlideY(TranslateTransform translate, DoubleAnimation animation)
            {
                translate.BeginAnimation(TranslateTransform.YProperty, animation);
            }
        }
    }
}
