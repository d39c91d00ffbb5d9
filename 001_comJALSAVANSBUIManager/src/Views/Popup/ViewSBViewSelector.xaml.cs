/*
 * Popup that lists the current user's saved views with thumbnails and returns the chosen view's ID
 * and name. The private model loads the list from SBDataContext when it is created. It reloads the
 * list whenever the shared observer raises ViewChanged, so the list stays current while the popup
 * is open. The OK command and a double-click on an item both go through ActCmdOK, which closes the
 * dialog only when something is selected.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;
using System.Windows.Media;
using System.Data;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.Common;
using System.Windows.Input;

namespace com.JALSAVAN.SB.UI.Manager.Views.Popup
{
    /// <summary>
    /// Interaction logic for ViewSBViewSelector.xaml
    /// </summary>
    public partial class ViewSBViewSelector : View
    {
        #region Model
        private class ThisModel : ModelBase
        {
            #region Public Properties
            public IpList IpViewList { get; set; }
            #endregion

            #region Method

            public ThisModel()
            {
                this.IpViewList = new IpList();

                LoadSBViewList();
                SBDataContext.sbDataContextObserver.ViewChanged += new SBDataContextObserver.ViewChangedHandler(sbDataContextObserver_ViewChanged);
            }
            public override void Dispose()
            {
                // Removing a newly created delegate works because delegates compare by target and
                // method. Without this step, the observer reached through the SBDataContext type
                // would keep holding the model and keep reloading it.
                SBDataContext.sbDataContextObserver.ViewChanged -= new SBDataContextObserver.ViewChangedHandler(sbDataContextObserver_ViewChanged);
                base.Dispose();
            }
            void sbDataContextObserver_ViewChanged()
            {
                this.LoadSBViewList();
            }
            private void LoadSBViewList()
            {
                // The list is cleared and refilled in place rather than replaced, because the list
                // box was filled with this same instance in InitThis.
                this.IpViewList.Clear();
                DataTable dt = SBDataContext.GetUserViewList(LoginData.UserID);
                foreach(DataRow dr in dt.Rows)
                {
                    IpWithImage ip = new IpWithImage();
                    ip.Display = DataHelper.Str(dr, "Name");
                    ip.Value = DataHelper.Str(dr, "ID");
                    // Thumbnails are looked up by view ID. For example, ID 12 gives LocalPath +
                    // "ViewThumb\12.png".
                    string viewThumnailFile = ImageManager.LocalPath+"ViewThumb\\" + DataHelper.Str(dr, "ID") + ".png";
                    ip.ImageSource = ConvertHelper.PathToImageSource(viewThumnailFile,true);
                    this.IpViewList.Add(ip);
                }
            }
            #endregion
        }
        #endregion
        public ViewSBViewSelector()
        {
            InitializeComponent();
            InitThis();
        }
        private void InitThis()
        {
            this.Model = new ThisModel();
            this.cListBox.FillSelector(this.thisModel.IpViewList);
            this.cListBox.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(cListBox_MouseDoubleClick);
            this.InItLoaded += new InItLoadedHandler(ViewSBViewSelector_InItLoaded);
        }
        void ViewSBViewSelector_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
        }

        void cViewHandler_ExecuteCommand(com.JALSAVAN.WPF.AppCore.Class.ModelBase mb, com.JALSAVAN.WPF.AppCore.Class.CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                ActCmdOK();
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                this.cViewHandler.DialogResult(false);
            }
        }
        void cListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            ActCmdOK();
        }
        private void ActCmdOK()
        {
            ItemPairs ip = this.cListBox.SelectedItem as ItemPairs;
            // With nothing selected, the dialog stays open and nothing is returned.
            if (ip == null)
                return;
            // The caller receives the view ID first, then its display name.
            this.cViewHandler.DialogResult(true, ip.Value, ip.Display);
        }
        private ThisModel thisModel { get { return ((ThisModel)this.Model); } }
    }
}
