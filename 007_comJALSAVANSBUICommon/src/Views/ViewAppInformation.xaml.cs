using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.SB.UI.Common.Views
{
    /// <summary>
    /// Interaction logic for ViewAppInformation.xaml
    /// </summary>
    public partial class ViewAppInformation : View
    {
        public ViewAppInformation()
        {
            InitializeComponent();

            InitThis();
        }

        void InitThis()
        {
            InItLoaded += new InItLoadedHandler(ViewAppInformation_InItLoaded);
        }

        void ViewAppInformation_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);

            txtAppVersion.Text = ProductInfo.ProductTitle;

            // Produces the client label, the version label and ProductVersion joined by single
            // spaces; the server line below follows the same pattern with the version from
            // LicenseManager.
            txtProductVersion.Text = string.Format("{0} {1} {2}", Lang.Common_Label_Client, Lang.Common_Label_Version, ProductInfo.ProductVersion);

            txtServerVersion.Text = string.Format("{0} {1} {2}", Lang.Common_Label_Server, Lang.Common_Label_Version, LicenseManager.GetServerVersion());

            txtConnectedServer.Text = string.Format("{0} : {1}", Lang.Common_Label_Server, ComHelper.Hostname);

            txtAppCopyright.Text = ProductInfo.ProductCopyright;
        }

        /// <summary>
        /// The view takes no parameters; any passed are ignored.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Any command name other than cmdOK or cmdCancel does nothing here.
            if (cb.Name.Equals("cmdOK"))
            {
                cViewHandler.DialogResult(true);
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
        }
    }
}
