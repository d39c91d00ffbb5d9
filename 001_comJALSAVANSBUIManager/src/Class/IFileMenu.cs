/*
 * Contract for types that supply their file menu entries as FMenuItems.
 */
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.SB.UI.Manager.Class
{
	public interface IFileMenu
	{
		FMenuItems GetFileMenuItems();
	}
}
