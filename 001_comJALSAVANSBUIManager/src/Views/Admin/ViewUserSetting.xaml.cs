/*
 * A dialog view that adds a user config, or edits one when InitParameters passes a user ID, which
 * switches it from UserAdd to UserModify mode. On load it fills the role selector without the
 * EVERYONE role and then binds the user's detail row. It binds that row again whenever the shared
 * data set changes, and Dispose removes that subscription. OK validates the fields and rejects a
 * duplicate login ID. It then writes the control values into a User config with a SHA-256-hashed
 * password, creates or updates it, and closes the dialog with the config ID.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.SB.Biz.Config;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using TypeHelper = com.JALSAVAN.WPF.AppCore.Class.TypeHelper;

namespace com.JALSAVAN.SB.UI.Manager.Views.Admin
{
	public partial class ViewUserSetting : View
	{
		#region [ Initialization ]

		public ViewUserSetting()
		{
			InitializeComponent();

			InitThis();
		}

		#endregion [ Initialization ]

		#region [ Event ]

		private void InitThis()
		{
			Model = new ThisModel();
			InItLoaded += ViewUserSetting_InItLoaded;

			SBDataContext.sbDataContextObserver.DataSetChanged += sbDataContextObserver_DataSetChanged;

		}

		public override void Dispose()
		{
			SBDataContext.sbDataContextObserver.DataSetChanged -= sbDataContextObserver_DataSetChanged;
			base.Dispose();
		}

		public override void InitParameters(params object[] parameters)
		{
			// With no parameters the view stays in UserAdd mode with a null UserID.
			if (parameters.Length < 1)
			{
				return;
			}

			thisModel.UserID = parameters[0] as string;

			thisModel.Mode = ThisModel.emMode.UserModify;
		}

		private void ViewUserSetting_InItLoaded(View view, ViewHandler cViewHandler)
		{
			cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;

			var ipList = SBDataContext.ToIpList(SBDataContext.GetCodeList("USER_ROLE"));
			// Removes the EVERYONE role so it cannot be picked here. SingleOrDefault throws if
			// that value appears more than once in the code list.
			var ipListSystemAccount = ipList.SingleOrDefault(p => p.Value.ToString().Equals(((int)USER_ROLE.EVERYONE).ToString()));
			ipList.Remove(ipListSystemAccount);

			cViewHandler.FillSelector("UserRole", ipList);
			if (thisModel.UserID != null)
			{
				// Compares the user ID text with the numeric ADMIN role value rendered as a
				// string, and locks the role selector on a match.
				if (thisModel.UserID.Equals(((int)USER_ROLE.ADMIN).ToString()))
				{
					cViewHandler.GetElement("UserRole").IsEnabled = false;
				}
			}
			
			BindData();

		}

		private void sbDataContextObserver_DataSetChanged()
		{
			BindData();
		}

		private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
		{
			if (cb.Name.Equals("cmdOK"))
			{
				ActCmdOK();
			}
			else if (cb.Name.Equals("cmdCancel"))
			{
				cViewHandler.DialogResult(false);
			}
		}

		private void InitControlsData()
		{
		}

		private void BindData()
		{
			InitControlsData();

			// In add mode UserID is null, so the controls stay blank. In modify mode the detail
			// row fills them and the login ID is locked.
			if (!TypeHelper.IsNullEmpty(thisModel.UserID))
			{
				var dtDetail = SBDataContext.GetUserDetail(thisModel.UserID);
				// Requires the detail table to hold at least one row for this user.
				cViewHandler.cABControls.BindData(dtDetail.Rows[0]);
				cViewHandler.cABControls.IsEnabled("LoginID", false);
			}
		}

		private bool ValidateData()
		{
			var csValidation = cViewHandler.ValidateData(false);

			// A login ID shorter than five characters fails, and a null value skips this check.
			if (cViewHandler.Str("LoginID") != null && cViewHandler.Str("LoginID").Length < 5)
			{
				csValidation.AddReturnFalse("LoginID", Lang.Common_Popup_Login_ID_Requirement);
			}

			// A non-null password must pass IsStrongPassword with the arguments 10, 0 and 2.
			if (cViewHandler.Str("LoginPW") != null && !cViewHandler.Str("LoginPW").IsStrongPassword(10, 0, 2))
			{
				csValidation.AddReturnFalse("LoginPW", Lang.Common_Popup_Login_PW_Requirement);
			}

			// Every failure is collected first and then shown together in one message box.
			if (!csValidation.IsSuccess)
			{
				WindowsHelper.MsgBox(Lang.Common_Label_WrongValue, csValidation.GetMessages());
				return false;
			}

			return true;
		}

		private void ActCmdOK()
		{
			if (!ValidateData())
			{
				return;
			}

			// Add mode passes null to the duplicate check, while modify mode passes the user's own
			// ID.
			if (thisModel.Mode == ThisModel.emMode.UserAdd)
			{
				if (ConfigDBManager.CheckDuplicateLoginID(null, cViewHandler.Str("LoginID")))
				{
					WindowsHelper.MsgBox(Lang.Common_Popup_Login_ID_Duplicate);
					return;
				}

                // Builds a fresh User config from the controls. The password typed in plain text
                // is replaced by its SHA-256 hash before the config is created.
                var config = SBDataHelper.Factory.GetConfig(CONFIG_TYPE.User);
			    SBDataHelper.SetConfigByABControls(ref config, cViewHandler.cABControls);
                (config as User).Name = cViewHandler.cABControls.Str("UserName");
			    var password = (config as User).Properties.Get("LoginPW") as string;
                (config as User).Properties.Set("LoginPW", SecurityManager.GetSHA256Hash(password));
				SBDataContext.CreateConfig(CONFIG_TYPE.User, config);

				// The dialog result carries the new config's ID back to the caller.
				cViewHandler.DialogResult(true, config.ID);
			}
			else
			{
				if (ConfigDBManager.CheckDuplicateLoginID(thisModel.UserID, cViewHandler.Str("LoginID")))
				{
					WindowsHelper.MsgBox(Lang.Common_Popup_Login_ID_Duplicate);
					return;
				}

                IConfigItem config = SBDataContext.GetConfig(CONFIG_TYPE.User, thisModel.UserID);
                // The password box shows the stored hash; only a newly typed password is hashed.
                var storedPassword = (config as User).Properties.Get("LoginPW") as string;
                SBDataHelper.SetConfigByABControls(ref config, cViewHandler.cABControls);
                (config as User).Name = cViewHandler.cABControls.Str("UserName");
                var password = (config as User).Properties.Get("LoginPW") as string;
                // If the box still holds the stored hash, it is kept as it is. Hashing it again
                // would turn it into a hash of a hash, and the old password would no longer match.
                if (password != storedPassword)
                    (config as User).Properties.Set("LoginPW", SecurityManager.GetSHA256Hash(password));
                SBDataContext.UpdateConfig(CONFIG_TYPE.User, config);

				cViewHandler.DialogResult(true, config.ID);
			}
		}

		#endregion

		#region [ Property ]

		/// <summary>
		/// Casts Model, which InitThis sets in the constructor before any handler runs.
		/// </summary>
		private ThisModel thisModel
		{
			get
			{
				return (ThisModel)Model;
			}
		}

		#endregion

		#region [ Model ]

		/// <summary>
		/// Holds the dialog mode and the user ID being edited. UserID raises no change notice,
		/// unlike Mode.
		/// </summary>
		private class ThisModel : ModelBase, IFMenuCommand
		{
			public FMenuItems MenuItems { get; set; }

			public ThisModel()
			{
				MenuItems = new FMenuItems();
			}

			#region [ Variables ]

			private struct Variables
			{
				internal emMode Mode;

				/// <summary>
				/// The constructor ignores its argument and starts in UserAdd mode, which is also
				/// emMode's default value.
				/// </summary>
				public Variables(bool p)
				{
					Mode = emMode.UserAdd;
				}
			}

			private Variables variables = new Variables(true);

		    public emMode Mode
			{
				get { return variables.Mode; }
				set
				{
					variables.Mode = value;
					NotifyPropertyChanged("Mode");
				}
			}

		    public string UserID { get; set; }

			public enum emMode
			{
				UserAdd,
				UserModify
			}
			#endregion
		}

		#endregion
	}
}
