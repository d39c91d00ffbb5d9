/*
 * Effect choices, with Nothing as zero and so the default.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
	public enum EffectType
	{
		Nothing = 0,
		BlurEffect = 1,
		DropShadowEffect = 2,
		Reflection = 3,
	}
}
