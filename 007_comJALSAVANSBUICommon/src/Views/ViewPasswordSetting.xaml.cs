/*
 * Dialog that lets the logged-in user change their password. Once the view's handler is ready, it
 * binds the user's stored detail row to the form and listens for commands. cmdOK checks the form,
 * compares the SHA-256 hash of the entered current password with the stored LoginPW, requires the
 * two new entries to match and to pass TextHelper.IsStrongPassword, then saves the hash of the new
 * password to the User config object. cmdCancel closes the dialog with a false result.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.WPF.AppCore;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.ConfigDB;
using System;

namespace com.JALSAVAN.SB.UI.Common.Views
{
	public partial class ViewPasswordSetting : View
	{
		public ViewPasswordSetting()
		{
			InitializeComponent();
			InitThis();
		}
		#region ViewInitialize
		private void InitThis()
		{
			// Command wiring and data binding wait for InItLoaded, when the handler passed in is
			// available.
			InItLoaded += new InItLoadedHandler(ViewPasswordSetting_InItLoaded);			
		}
		private void ViewPasswordSetting_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            DataTable dt = ConfigDBManager.GetUserDetail(LoginData.UserID);
			// Assumes the detail table has at least one row for LoginData.UserID.
			cViewHandler.cABControls.BindData(dt.Rows[0]);

			
		}

		public override void InitParameters(params object[] parameters)
		{

		}
		#endregion

		#region Command
		void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			if (cb.Name.Equals("cmdOK"))
			{
                if (!cViewHandler.ValidateData(false).IsSuccess)
                {
                    return;
                }

                DataTable dt = ConfigDBManager.GetUserDetail(LoginData.UserID);

                // Only hashes are compared, so the stored LoginPW must hold the same SHA-256 text
                // form.
                string checkPassword = SecurityManager.GetSHA256Hash(cViewHandler.Str("currentPassword"));

                if (!checkPassword.Equals(dt.Rows[0]["LoginPW"].ToString()))
                {                    
                    WindowsHelper.MsgBox(Lang.Common_Popup_Password_Incorrect_now);
                    return;
                }

                if (!cViewHandler.Str("newPassword").Equals(cViewHandler.Str("newPasswordCheck")))
                {
                    WindowsHelper.MsgBox(Lang.Common_Popup_Password_Incorrect_new);
                    return;
                }

                if (!TextHelper.IsStrongPassword(cViewHandler.Str("newPassword"), 10, 0, 2))
                {
                    WindowsHelper.MsgBox(Lang.Common_Popup_Login_PW_Requirement);
                    return;
                }

                User confObj = (User)ConfigDBManager.GetObject(CONFIG_TYPE.User, LoginData.UserID);
                confObj.Properties.Set("LoginPW", SecurityManager.GetSHA256Hash(cViewHandler.Str("newPassword")));
                DBReturnData ret = ConfigDBManager.UpdateObject(CONFIG_TYPE.User, confObj);
                // If the update fails nothing is shown and the dialog stays open.
                if (ret.ReturnCode == true)
                {
                    WindowsHelper.MsgBox(Lang.Common_Popup_Password_Changed);
                    cViewHandler.DialogResult(true);
                }
                
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
		}

		#endregion


		
	}
}
