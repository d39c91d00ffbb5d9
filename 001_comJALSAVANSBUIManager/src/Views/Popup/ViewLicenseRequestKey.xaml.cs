/*
 * Popup that shows this server's key and lets the user choose a license type and period, enter a
 * maximum host count and contact details, and request a product key. The constructor fills both
 * combo boxes. Once the view handler is attached, the OK command sends every field to
 * LicenseManager.RequestProductKey and closes the dialog with true, and Cancel closes it with
 * false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Product;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    /// <summary>
    /// Interaction logic for ViewLicenseRequestKey.xaml
    /// </summary>
    public partial class ViewLicenseRequestKey : View
    {
        public ViewLicenseRequestKey()
        {
            InitializeComponent();
            InitThis();
        }
        private void InitThis()
        {
            // Command handling can only be wired once the view handler exists, so it is deferred
            // to the InItLoaded event.
            this.InItLoaded += new InItLoadedHandler(ViewPasswordSetting_InItLoaded);
            
            string serverKey = LicenseHelper.GetServerKey();
            this.txtServerKey.Text = serverKey;

            var PeriodList = new List<PeriodItem>() { 
                new PeriodItem() { name = "1 year", value = "1"},
                new PeriodItem() { name = "2 years", value = "2" },
                new PeriodItem() { name = "3 years", value = "3" },
                new PeriodItem() { name = "4 years", value = "4" },
                new PeriodItem() { name = "5 years", value = "5" },
            };
            // Each entry's value is the number of years as a string, so choosing "3 years" sends
            // "3" as the period.
            this.cbPeriod.ItemsSource = PeriodList.ToIpList("name", "value");
            // Starting at the first item means both combo boxes already have a selection when OK
            // is pressed, even if the user changes nothing.
            this.cbPeriod.SelectedIndex = 0;

            var LicenseTypeList = new List<PeriodItem>() { 
                new PeriodItem() { name = "Commercial", value = "1"},
                new PeriodItem() { name = "Limited", value = "2" },
                new PeriodItem() { name = "Trial", value = "3" },
            };
            this.cbLicenseType.ItemsSource = LicenseTypeList.ToIpList("name", "value");
            this.cbLicenseType.SelectedIndex = 0;
        }



        void ViewPasswordSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
        }

        /// <summary>
        /// Nothing is read from the caller; every input comes from the form.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                // Combo box choices are passed as their string values, so "Trial" becomes "3". The
                // dialog closes with true right after the request call returns.
                LicenseManager.RequestProductKey(txtServerKey.Text, ((ItemPairs)cbLicenseType.SelectedValue).Value.ToString(), 
                    ((ItemPairs)cbPeriod.SelectedValue).Value.ToString(), txtMaxHost.Value, txtCompany.Text, txtCharger.Text, txtPhone.Text, txtEmail.Text);
                this.cViewHandler.DialogResult(true);
                
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }
    }


    /// <summary>
    /// Name/value pair used as the source data for both combo boxes, including the license types.
    /// </summary>
    public class PeriodItem
    {
        public string name { get; set; }
        public string value { get; set; }
    }
    
}
