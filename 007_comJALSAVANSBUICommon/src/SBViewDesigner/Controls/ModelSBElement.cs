/*
 * Wraps one SBBaseControl as a bindable model with commands and a context menu for it. The
 * constructor creates three commands, each named after its property. It adds the data and event
 * commands to MenuItems, but the new-window command is created without being added to the menu.
 */
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Controls {
	public class ModelSBElement : ModelBase, IFMenuCommand {
		#region Fields
		SBBaseControl sbBaseControl;
		#endregion

		public FMenuItems MenuItems { get; set; }

		public CommandBase cmdShowData { get; set; }

		public CommandBase cmdShowEvent { get; set; }

		public CommandBase cmdShowElementNewWindow { get; set; }

		public ModelSBElement(SBBaseControl sbBaseControl) {
			this.sbBaseControl = sbBaseControl;
			cmdShowData = new CommandBase(this, "cmdShowData");
			cmdShowEvent = new CommandBase(this, "cmdShowEvent");
			cmdShowElementNewWindow = new CommandBase(this, "cmdShowElementNewWindow");

			MenuItems = new FMenuItems();
			MenuItems.AddMenuItem(Lang.Common_Value_ActionDataElement, cmdShowData, null, true);
			MenuItems.AddMenuItem(Lang.Common_Value_ActionDataEvent, cmdShowEvent, null, true);
		}

		/// <summary>
		/// Returns the control passed to the constructor.
		/// </summary>
		public SBBaseControl GetSBElement() {
			return sbBaseControl;
		}
	}
}
