/*
 * Popup that accepts a new product key and closes with a true result only when
 * LicenseManager.SetProductKey reports success. It subscribes to the view handler's commands when
 * loaded, treats cmdOK as submit and answers cmdCancel with a false dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Views.Popup;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    /// <summary>
    /// ViewLicenseSetKey.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewLicenseSetKey : View
    {
        public ViewLicenseSetKey()
        {
            InitializeComponent();
            InitThis();
        }

        private void InitThis()
        {
            // The command subscription is deferred to InItLoaded because that event supplies the
            // view handler.
            this.InItLoaded += new InItLoadedHandler(ViewPasswordSetting_InItLoaded);
        }

        void ViewPasswordSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
        }

        /// <summary>
        /// No parameters are used, so any passed through PrjFactory.View are ignored.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                // An empty or whitespace-only key shows the invalid-license message without
                // calling SetProductKey. Returning leaves the dialog open for another try.
                if (txtNewProductKey.Text.Trim().Length == 0)
                {
                    WindowsHelper.MsgBox(Lang.Common_Login_Process_LicenseInvalid, null, MessageBoxButton.OK, null, null);
                    return;
                }

                ReturnDataCommon ret = com.JALSAVAN.SB.UI.Common.LicenseManager.SetProductKey(txtNewProductKey.Text);
                // A rejected key shows the same message as an empty one and keeps the dialog open;
                // only success reaches DialogResult(true).
                if (!ret.ReturnCode)
                {
                    WindowsHelper.MsgBox(Lang.Common_Login_Process_LicenseInvalid, null, MessageBoxButton.OK, null, null);
                    return;
                }

                this.cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }
    }
}
