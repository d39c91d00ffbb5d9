/*
 * An options popup for the interface language and for logging. When its initial load event fires,
 * it fills the language list and sets both controls from the stored settings. On cmdOK it applies
 * and stores the language if one is selected, always stores the log flag, saves the settings,
 * confirms with a message and closes the dialog with true. cmdCancel closes it with false and
 * saves nothing.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.Framework;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
	public partial class ViewOption : View {
		public ViewOption()
		{
			InitializeComponent();

			// 초기화
			InitThis();
		}
		void InitThis()
		{
			// The model must be assigned before its ExecuteCommand event is subscribed, and before
			// the thisModel accessor casts it.
			Model = new ThisModel();
			this.Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);

			this.InItLoaded += new InItLoadedHandler(ViewOption_InItLoaded);
		}

		void ViewOption_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

			// Each entry shows the language's Name and uses its Code as the selected value, which
			// matches the Language setting.
			cbLanguage.FillSelector(LangManager.LangaugeList.ToIpList("Name", "Code"));
			cbLanguage.SelectedValue = BackAppManager.GetInstance().SettingManager.GetValue("Language");

			// The setting is stored as text, so only the exact string "True" checks Enabled. Any
			// other value selects Disabled.
			rdLogEnable.IsChecked = BackAppManager.GetInstance().SettingManager.GetValue("Log.LogEnable").Equals("True");
			rdLogDisable.IsChecked = !rdLogEnable.IsChecked;
		}

		public override void InitParameters(params object[] parameters)
		{
		}

		void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			// ============================
			// cmdOK
			if(cb.Name.Equals("cmdOK")) {
				// With no language selected, both the current language and its stored setting are
				// left unchanged.
				if(this.cbLanguage.SelectedValue != null) {
					LangManager.SetLanguage(this.cbLanguage.SelectedValue.ToString());
					BackAppManager.GetInstance().SettingManager.SetValue("Language", cbLanguage.SelectedValue.ToString());
				}
				// IsChecked is a nullable bool, so an unset radio button is stored as "False".
				BackAppManager.GetInstance().SettingManager.SetValue("Log.LogEnable", rdLogEnable.IsChecked==true ? "True":"False");
				// Save runs after both values are set, so one save writes them together.
				BackAppManager.GetInstance().SettingManager.Save();

				WindowsHelper.MsgBox(Lang.Common_Popup_Save_Msg, Lang.Common_Popup_Save_Desc, MessageBoxButton.OK, null);

				cViewHandler.DialogResult(true);
			}
				// =========================================================================
				// cmdCancel
			else if(cb.Name.Equals("cmdCancel")) {
				cViewHandler.DialogResult(false);
			}
		}

		void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
		}

		private void cbLanguage_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
		}	
	
		#region << Properties >>

		ThisModel thisModel
		{
			get
			{
				// The cast holds because InitThis always assigns a ThisModel.
				return (ThisModel)Model;
			}
		}

		#endregion

		#region << ThisModel >>
		class ThisModel : ModelBase
		{
			public ThisModel()
			{
											
				cmdVlcPathBrowse = new CommandBase(this, "cmdVlcPathBrowse");
			}

			public CommandBase cmdVlcPathBrowse { get; set; }
		}
		#endregion
	}
}
