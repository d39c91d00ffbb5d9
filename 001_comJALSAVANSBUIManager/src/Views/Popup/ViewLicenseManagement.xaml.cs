/*
 * Popup that shows the current license details and the list of registered clients, and lets the
 * user request or enter a product key and delete clients. On load it fills the license labels,
 * binds the client table to the grid and adds an extra "Delete" column rendered with the
 * EditButton style. Setting a key refreshes the main menu's license flags and the labels. OK and
 * Cancel only close the dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.UI.Manager.Class;
using Infragistics.Windows.DataPresenter;
using Infragistics.Windows;
using com.JALSAVAN.SB.Biz.Com;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    public partial class ViewLicenseManagement : View
    {
        public ViewLicenseManagement()
        {
            this.InitializeComponent();

            this.InitThis();
        }

        private void InitThis()
        {
            this.InItLoaded += new InItLoadedHandler(ViewLicenseManagement_InItLoaded);
        }

        private void ViewLicenseManagement_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            this.LoadLicenseInfo();

            System.Data.DataTable cClientDataTable = LicenseManager.GetClientTable();
            // Only the caption changes; code that reads the table, such as btnDelete_Click, still
            // uses the "ID" column name.
            cClientDataTable.Columns["ID"].Caption = "Identity";
            // Clearing HideColumnName before binding leaves every column of the client table
            // visible.
            this.cDataGrid.HideColumnName = null;
            this.cDataGrid.DataTable = cClientDataTable;

            Style EditButton = this.Resources["EditButton"] as Style;
            // The field has no data behind it; its cell presenter style supplies the delete
            // button, whose click is handled by btnDelete_Click.
            Field myField = new Field();
            myField.Name = "Delete";
            myField.Tag = "Delete";
            myField.Settings.CellValuePresenterStyle = EditButton;
            this.cDataGrid.Current.FieldLayout.Fields.Add(myField);
        }

        /// <summary>
        /// The popup takes no parameters; all data is read from the license manager on load.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {          
        }

        private void cViewHandler_ExecuteCommand(com.JALSAVAN.WPF.AppCore.Class.ModelBase mb, com.JALSAVAN.WPF.AppCore.Class.CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                this.cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }        

        private void btRequestProudctKey_Click(object sender, RoutedEventArgs e)
        {
            View view = PrjFactory.View(PrjFactory.emView.ViewLicenseRequestKey);
            winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);
            // The dialog result is ignored, because requesting a key changes nothing shown here.
            win.ShowDialog();
        }

        private void btSetProudctKey_Click(object sender, RoutedEventArgs e)
        {
            View view = PrjFactory.View(PrjFactory.emView.ViewLicenseSetKey);
            winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);
            
            // Menu flags are refreshed only when the key dialog returns true; Normal enables both,
            // Evaluate clears IsNotEvaluate, and ViewOnly clears IsNotViewOnly.
            if (win.ShowDialog())
            {
                switch (BackAppManager.GetInstance().LicenseData.LicenseMode)
                {
                    case LicenseData.LICENSE_MODE.Normal:
                        AppInfo.ViewModelMain.modelMainMenu.IsNotEvaluate = true;
                        AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly = true;
                        break;
                    case LicenseData.LICENSE_MODE.Evaluate:
                        AppInfo.ViewModelMain.modelMainMenu.IsNotEvaluate = false;
                        AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly = true;
                        break;
                    case LicenseData.LICENSE_MODE.ViewOnly:
                        AppInfo.ViewModelMain.modelMainMenu.IsNotEvaluate = true;
                        AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly = false;
                        break;
                }
                this.LoadLicenseInfo();
            }
        }

        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            // Walks up the visual tree from the clicked button to the row presenter that holds it,
            // which identifies the grid record.
            DataRecordPresenter drr = Utilities.GetAncestorFromType(sender as DependencyObject, typeof(DataRecordPresenter), false) as DataRecordPresenter;
            drr.Record.IsSelected = true;

            // The record's Index is used as the row position in the bound DataTable, so the grid
            // row order and the table row order must match.
            int rowNum = drr.Record.Index;
            string clientId = this.cDataGrid.DataTable.Rows[rowNum]["ID"].ToString();

            LicenseManager.DeleteClient(clientId);
        }

        /// <summary>
        /// Fills the server, mode, expiry and host-limit labels from the shared license data. Modes
        /// not listed in the switch keep the trial label.
        /// </summary>
        private void LoadLicenseInfo()
        {
            string licenseMode = Lang.Common_Value_LicenseTrial;
            switch (BackAppManager.GetInstance().LicenseData.LicenseMode)
            {
                case LicenseData.LICENSE_MODE.Normal:
                    licenseMode = Lang.Common_Value_LicenseFormal;
                    break;
                case LicenseData.LICENSE_MODE.Evaluate:
                    licenseMode = Lang.Common_Value_LicenseTrial;
                    break;
                case LicenseData.LICENSE_MODE.ViewOnly:
                    licenseMode = Lang.Common_Value_LicenseLimited;
                    break;
            }

            this.lblServer.Content = ComHelper.Hostname;
            this.lblLicenseMode.Content = licenseMode;
            this.lblExpiredDate.Content = BackAppManager.GetInstance().LicenseData.ExpiredDateDisplay;
            // A MaxHost of 0 is shown as "-"; for example 25 is shown as "25".
            this.lblMaxHost.Content = (BackAppManager.GetInstance().LicenseData.MaxHost == 0) ? "-" : BackAppManager.GetInstance().LicenseData.MaxHost.ToString();
        }
    }
}
