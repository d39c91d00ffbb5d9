/*
 * Three modes, Design, Preview and Show, numbered from zero.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
	public enum DsnElementMode
	{
		Design = 0,
		Preview = 1,
		Show = 2,
	}
}
