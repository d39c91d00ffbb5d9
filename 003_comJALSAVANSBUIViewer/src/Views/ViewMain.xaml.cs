/*
 * Root view of the viewer. On construction it registers itself as the app's main view, publishes
 * its presenter through the viewer AppInfo, and shows a ViewSBViewer in that presenter. It also
 * shows or hides the server-connection banner.
 */
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.SB.UI.Viewer.Models;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.SB.UI.Viewer.Views
{
    /// <summary>
    /// ViewMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewMain : View
    {
        public ViewMain()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            // Until this line runs, connection messages are skipped, because
            // ComHelper_ConnectionChange checks ViewMain for null.
            absAppInfo.ViewMain = this;
            Class.AppInfo.cViewPresenter = this.cViewPresenter;
            cViewPresenter.ShowView(new ViewSBViewer());
        }

        #region Server Connection Messenger
        public void ShowServerConnectionMessenger(string msg, bool isShow)
        {
            if (isShow)
            {
                this.cServerConnectionMessenger.Visibility = Visibility.Visible;
                this.cServerConnectionMessenger.Content = msg;
            }
            else
            {
                // Hiding leaves the previous message as the banner's content.
                this.cServerConnectionMessenger.Visibility = Visibility.Collapsed;
            }
        }
        #endregion
    }
}
