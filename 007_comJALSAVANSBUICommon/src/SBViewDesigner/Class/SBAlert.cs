/*
 * Enumerations for view state and alert display methods.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public enum SBState
    {
        DIsabled = 1,
        Background = 2,
        /// <summary>
        /// This value is zero, so default(SBState) is Enabled.
        /// </summary>
        Enabled = 0
    }

    public enum emDisplayMethod
    {
        GradientEllipse,
        ColorToneAndScale,
        BorderFlicker,
        ElementFlash,
        RadialBlur
    }
}
