/*
 * Shows one user's details and the views shared with that user. The user ID arrives through
 * InitParameters. BindData runs on load and whenever the shared data context raises ViewChanged.
 * It clears the ABControls built over gridUserDetail, stops if the user no longer exists, binds
 * the first detail row and stores the role in the model. It then fills the list box with one
 * SBViewListItem per view row. The nested ThisModel supplies three toolbar commands. Sharing and
 * edit open dialogs; remove deletes the user config and closes the view when it succeeds. The
 * static observer subscription made in InitThis is dropped in Dispose.
 */
using System;
using System.Windows;
using System.Data;
using System.Collections.Generic;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.Biz.Data;
using DataHelper = com.JALSAVAN.WPF.AppCore.Class.DataHelper;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Model;
using static com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.UI.Manager.Views.Admin
{
    /// <summary>
    /// View user detail page
    /// </summary>
    public partial class ViewUserDetail : View
    {
        #region Local Variables

        ABControls abUserDetail = null;

        #endregion

        #region Constructors

        public ViewUserDetail()
        {
            InitializeComponent();
            InitThis();
        }

        private void InitThis()
        {
            Model = new ThisModel();

            Model.ExecuteCommand += Model_ExecuteCommand;
            Model.CanExecuteCommand += Model_CanExecuteCommand;

            // The model must exist before this call, because the toolbar is built from its
            // MenuItems through the IFMenuCommand interface.
            AppInfo.ViewMain.SetBindingToolbar(this, (IFMenuCommand)Model);

            InItLoaded += ViewViewUserDetail_InItLoaded;

            abUserDetail = new ABControls(gridUserDetail, null);

            //view data context 변경 옵저버 등록
            SBDataContext.sbDataContextObserver.ViewChanged += sbDataContextObserver_ViewChanged;
        }

        public override void Dispose()
        {
            // The observer is static, so without this unsubscribe it would keep the closed view
            // alive and keep calling BindData on it.
            SBDataContext.sbDataContextObserver.ViewChanged -= sbDataContextObserver_ViewChanged;

            base.Dispose();
        }

        public override void InitParameters(params object[] parameters)
        {
            // With no parameters, UserID stays unset and BindData finds no matching user.
            if (parameters.Length < 1) return;

            thisModel.UserID = parameters[0].Str("");
        }

        #endregion

        #region EventHadles

        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdUserViewShared)) //공유뷰 설정
            {
                View view = PrjFactory.View(PrjFactory.emView.ViewUserSBViewSharedSetting, thisModel.UserID);
                winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);

                // The dialog result is not checked; this view refreshes only on load or when the
                // data context raises ViewChanged.
                win.ShowDialog();
            }
            else if (cb.Equals(thisModel.cmdEdit)) //사용자 수정
            {
                View view = PrjFactory.View(PrjFactory.emView.ViewUserSetting, thisModel.UserID);
                winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);

                win.ShowDialog();
            }
            else if (cb.Equals(thisModel.cmdRemove)) //삭제
            {
                // The view closes only when RemoveConfig reports success; on false it stays open
                // with its current data.
                if (SBDataContext.RemoveConfig(CONFIG_TYPE.User, thisModel.UserID, true))
                    cViewHandler.CloseView();
            }

        }

        private bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // The sharing command is disabled for admin users. UserRole is 0 until BindData has
            // stored the real role, so this result can change after loading.
            if (cb.Equals(thisModel.cmdUserViewShared))
                return !thisModel.UserRole.Equals((int)USER_ROLE.ADMIN);

            else
                return true;
        }

        private void ViewViewUserDetail_InItLoaded(View view, ViewHandler cViewHandler)
        {
            BindData();
        }

        private void sbDataContextObserver_ViewChanged()
        {
            BindData();
        }

        #endregion

        #region Functions

        private void InitControlsData()
        {
            abUserDetail.ClearData();
        }

        private void BindData()
        {
            InitControlsData();

            // Returns when the user no longer exists in the data context (for example, after it is
            // removed elsewhere), leaving the detail controls cleared.
            if (!SBDataContext.IsContainObject(CONFIG_TYPE.User, thisModel.UserID))
                return;

            DataTable dtUserDetail = SBDataContext.GetUserDetail(thisModel.UserID);
            // Only the first row of the detail table is used; the code expects at least one row
            // once the existence check has passed.
            abUserDetail.BindData(dtUserDetail.Rows[0]);

            // Stored in the model so Model_CanExecuteCommand can enable or disable the sharing
            // command; the setter raises PropertyChanged.
            thisModel.UserRole = DataHelper.Int(dtUserDetail.Rows[0], "UserRole");

            //Shared View List
            DataTable dtUserViewList = SBDataContext.GetUserViewList(thisModel.UserID);

            List<SBViewListItem> listSvListItems = new List<SBViewListItem>();
            SBViewListItem item;
            foreach (DataRow dr in dtUserViewList.Rows)
            {
                item = new SBViewListItem();
                // Each list item is loaded from the view ID alone; no other column of the row is
                // read.
                item.LoadConfigSimple(DataHelper.Str(dr, "ID"));
                listSvListItems.Add(item);
            }

            cListBox.FillSelector(listSvListItems);

        }
        #endregion

        #region Declare thisModel

        private ThisModel thisModel
        {
            get { return (ThisModel)Model; }
        }

        private class ThisModel : ModelBase, IFMenuCommand
        {
            /// <summary>
            /// Holds backing storage for properties that raise change notifications.
            /// </summary>
            private struct Variables
            {
                internal int UserRole;
            }
            Variables variables = default(Variables);

            /// <summary>
            /// Read by SetBindingToolbar to build the view's toolbar buttons.
            /// </summary>
            public FMenuItems MenuItems { get; set; }
            public CommandBase cmdUserViewShared { get; set; }
            public CommandBase cmdEdit { get; set; }
            public CommandBase cmdRemove { get; set; }

            public ThisModel()
            {
                cmdUserViewShared = new CommandBase(this, "cmdUserViewShared");
                cmdEdit = new CommandBase(this, "cmdEdit");
                cmdRemove = new CommandBase(this, "cmdRemove");

                MenuItems = new FMenuItems();

                string strPackUri;

                // The pack URI loads the icon as a resource from the com.JALSAVAN.SB.UI.Base
                // assembly, not from this one.
                strPackUri = "pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_sharing.png";
                MenuItems.AddMenuItem(Lang.Manager_UserDetail_Toolbar_Tooltip_Sharing, cmdUserViewShared, strPackUri.packUriToImageSource());

                strPackUri = "pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/user_detail.png";
                MenuItems.AddMenuItem(Lang.Manager_UserDetail_Toolbar_Tooltip_Modify, cmdEdit, strPackUri.packUriToImageSource());

                strPackUri = "pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/user_delete.png";
                MenuItems.AddMenuItem(Lang.Manager_UserDetail_Toolbar_Tooltip_Delete, cmdRemove, strPackUri.packUriToImageSource());
            }

            public int UserRole
            {
                set { variables.UserRole = value; NotifyPropertyChanged("UserRole"); }
                get { return variables.UserRole; }
            }

            /// <summary>
            /// User ID 
            /// </summary>
            public string UserID { get; set; }
        }
        #endregion

        /// <summary>
        /// Adds nothing to ModelSBView; it is the item type passed to cListBox.FillSelector.
        /// </summary>
        public class SBViewListItem : ModelSBView
        {
            public SBViewListItem()
            {
            }
        }

        #region Static Functions

        //View Titlebar name
        public static string GetViewName()
        {
            return Lang.Manager_UserDetail_Tab_Title;
        }

        #endregion
    }
}
