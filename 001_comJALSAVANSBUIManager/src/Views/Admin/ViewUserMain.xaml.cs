/*
 * Shows the user administration screen: a group tree beside a grid of users. The nested ThisModel
 * reads the user table and the group tree from SBDataContext, drops the EVERYONE role from both,
 * and maps the grid columns to localized labels. The view sends its four toolbar commands to that
 * model, and selecting a tree node filters the grid by UserRole. Double-clicks open a detail tab
 * for the grid's selected row, and every ViewChanged from the data context's observer reloads both
 * lists through BindData until Dispose unhooks it.
 */
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Interface;
using System;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;
using CONFIG_TYPE = com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE;


namespace com.JALSAVAN.SB.UI.Manager.Views.Admin
{
    /// <summary>
    /// ViewUserMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewUserMain : View
    {
        /// <summary>
        /// Holds the toolbar commands and both data sources; its constructor already loads the
        /// data, so the model is filled before the view is loaded.
        /// </summary>
        public class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }
            public CommandBase cmdAdd { get; set; }
            public CommandBase cmdDetail { get; set; }
            public CommandBase cmdRemove { get; set; }
            public CommandBase cmdRefresh { get; set; }
            public ThisModel()
            {
                cmdAdd = new CommandBase(this, "cmdAdd");
                cmdDetail = new CommandBase(this, "cmdDetail");
                cmdRemove = new CommandBase(this, "cmdRemove");
                cmdRefresh = new CommandBase(this, "cmdRefresh");
                // Each menu item pairs a localized tooltip and an icon with one command; the model
                // is handed to SetBindingToolbar as the view's toolbar source.
                MenuItems = new FMenuItems();
                MenuItems.AddMenuItem(Lang.Manager_UsertManage_Toolbar_Tooltip_Add, cmdAdd, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/user_add.png"));
                MenuItems.AddMenuItem(Lang.Manager_UsertManage_Toolbar_Tooltip_View, cmdDetail, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/user_detail.png"));
                MenuItems.AddMenuItem(Lang.Manager_UsertManage_Toolbar_Tooltip_Delete, cmdRemove, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/user_delete.png"));
                MenuItems.AddMenuItem(Lang.Manager_UsertManage_Toolbar_Tooltip_Refresh, cmdRefresh, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_refresh.png"));

                // IpUserList is created once here; LoadUserTreeList clears and refills this same
                // instance rather than replacing it.
                IpUserList = new IpList();
                InitData();
            }
            public IpList IpUserList { get; set; }
            public DataTable dtUserList { get; set; }
            /// <summary>
            /// Reloads the group tree and the user table; the constructor calls it, and so does
            /// every BindData.
            /// </summary>
            internal void InitData()
            {
                LoadUserTreeList();

                LoadUserList();
            }
            public void LoadUserList()
            {
                // The local variable shadows the dtUserList property until the final assignment,
                // so the property changes only after filtering and aliasing are done.
                DataTable dtUserList = SBDataContext.GetUserList();
                // Keeps rows whose UserRole differs from the EVERYONE code, so that role never
                // appears as a user; the tree filter later matches UserRole against node values.
                dtUserList = DataHelper.CloneSelectRows(dtUserList, "UserRole<>'" + (int)CodeLib.USER_ROLE.EVERYONE + "'", "");
                DataHelper.Alias(dtUserList, "UserRoleName", Lang.Common_Label_Authority);
                DataHelper.Alias(dtUserList, "LoginID", Lang.Common_Label_ID);
                DataHelper.Alias(dtUserList, "Name", Lang.Common_Label_Name);
                DataHelper.Alias(dtUserList, "ViewCount", Lang.Common_Label_SharingView);
                this.dtUserList = dtUserList;
            }
            public void LoadUserTreeList()
            {
                // Builds two levels: one "All" root with a null value, and one child for each
                // distinct GroupID/GroupTitle pair from GetUserTree.
                IpUserList.Clear();
                var iAll = new IpWithChildImage("All", null);
                IpUserList.Add(iAll);

                DataTable dtGroup = SBDataContext.GetUserTree();
                foreach (DataRow drGroup in dtGroup.DistinctToTable("GroupID", "GroupTitle").Rows)
                {
                    var groupID = DataHelper.Str(drGroup, "GroupID");
                    // Skips the EVERYONE group, matching the row filter in LoadUserList.
                    if (groupID.Equals(((int)CodeLib.USER_ROLE.EVERYONE).ToString())) continue;
                    var iGroup = new IpWithImage(DataHelper.Str(drGroup, "GroupTitle"), groupID);
                    iAll.AddChild(iGroup);
                }
            }
        }
        /// <summary>
        /// Typed access to the base Model; valid only after InitThis has assigned a ThisModel.
        /// </summary>
        private ThisModel thisModel
        {
            get { return (ThisModel)this.Model; }
        }

        public ViewUserMain()
        {
            InitializeComponent();

            this.InitThis();
        }

        /// <summary>
        /// Detaches ViewChanged before base cleanup so the observer no longer calls BindData on
        /// this view.
        /// </summary>
        public override void Dispose()
        {
            SBDataContext.sbDataContextObserver.ViewChanged -= sbDataContextObserver_ViewChanged;

            base.Dispose();
        }

        private void InitThis() {
            // The model must exist before its command events are wired and before
            // SetBindingToolbar reads it through thisModel.
            this.Model = new ThisModel();
            this.Model.ExecuteCommand += this.Model_ExecuteCommand;
            this.Model.CanExecuteCommand += this.Model_CanExecuteCommand;
            AppInfo.ViewMain.SetBindingToolbar(this, thisModel);
            
            SBDataContext.sbDataContextObserver.ViewChanged += sbDataContextObserver_ViewChanged;
            // Control events and the first BindData wait until InItLoaded fires.
            this.InItLoaded += ViewUserMain_InItLoaded;
        }
        private void ViewUserMain_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cTreeView.SelectedItemChanged += cTreeView_SelectedItemChanged;
            cTreeView.MouseDoubleClick += cTreeView_MouseDoubleClick;

            cDataGrid.CellDoubleClick += cDataGrid_CellDoubleClick;
            this.BindData();
        }
        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Dispatches by comparing the invoked command with the model's four instances; any
            // other command does nothing.
            if (cb.Equals(thisModel.cmdAdd))
            {
                this.ActAddUser();
            }
            else if (cb.Equals(thisModel.cmdDetail))
            {
                this.ActShowDetail();
            }
            else if (cb.Equals(thisModel.cmdRemove))
            {
                this.ActDeleteUser();
            }
            else if (cb.Equals(thisModel.cmdRefresh))
            {
                // Asks the data context to reload user config; this handler does not rebind the
                // tree or the grid itself.
                SBDataContext.Refresh(CONFIG_TYPE.User);
            }
        }
        private bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Detail and remove stay disabled until at least one grid row is selected; add and
            // refresh are always enabled.
            if (cb.Equals(thisModel.cmdDetail) || cb.Equals(thisModel.cmdRemove))
            {
                return this.cDataGrid.SelectedDataRows.Count() > 0;
            }
            return true;
        }

        private void sbDataContextObserver_ViewChanged()
        {
            this.BindData();
        }
        private void cTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Level 0 is the "All" root and shows the full table. A deeper node's value is a
            // GroupID used as a UserRole filter, so a node valued 3 shows only the rows with
            // UserRole='3'.
            var level = this.cTreeView.GetTreeViewItemLevel(this.cTreeView.SelectedItem);
            var item = this.cTreeView.SelectedItem as ItemPairs;
            if (level == 0)
            {
                this.cDataGrid.DataTable = this.thisModel.dtUserList;
            }
            else
            {
                this.cDataGrid.DataTable = thisModel.dtUserList.CloneSelectRows("UserRole='" + item.Value.ToString() + "'", "");
            }
        }

        private void cTreeView_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Acts only when the click landed inside a TreeViewItem at level 1. The detail shown
            // is for the grid's selected row, not for the tree node.
            DependencyObject treeViewItem = UIHelper.FindVisualParent(e.OriginalSource as DependencyObject, typeof(TreeViewItem));
            if (treeViewItem != null)
            {
                var level = this.cTreeView.GetTreeViewItemLevel(this.cTreeView.SelectedItem);
                if (level == 1)
                {
                    this.ActShowDetail();
                }
            }
        }

        private void cDataGrid_CellDoubleClick(object sender, WPF.Infragistics.Controls.uDataGrid.CellDoubleClickRoutedEventArgs e)
        {
            this.ActShowDetail();
        }

        private void BindData()
        {
            // Reloads the model, then pushes its tree and table into the controls; this also
            // resets the grid to the unfiltered list.
            this.thisModel.InitData();

            this.cTreeView.ListFill(this.thisModel.IpUserList);
            this.cDataGrid.DataTable = thisModel.dtUserList;
        }

        private void ActAddUser()
        {
            // Opens the user-setting view in a modal OK/Cancel window; nothing here reloads the
            // lists after it closes.
            View v = PrjFactory.View(PrjFactory.emView.ViewUserSetting);
            winWindow w = new winWindow(v, winWindow.emWindowMode.OkCancel);
            w.ShowDialog();
        }

        private void ActShowDetail() {
            var dr = this.cDataGrid.SelectedDataRow;
            if (dr == null) return;

            // The header joins the detail view name and the row's Name as "<view name>-<Name>". If
            // a tab with that header already exists, no second tab is added; otherwise the new
            // view receives the row's ID.
            var header = string.Format("{0}-{1}", ViewUserDetail.GetViewName(), DataHelper.Str(dr, "Name"));
            if (AppInfo.cTabbedView.HasViewByHeader(header)) return;

            var v = PrjFactory.View(PrjFactory.emView.ViewUserDetail, DataHelper.Str(dr, "ID"));
            AppInfo.cTabbedView.AddView(v, header);
        }
        private void ActDeleteUser()
        {
            // Asks once for confirmation; any answer but Yes removes nothing. A Yes removes every
            // selected row by its ID.
            if (WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, null, MessageBoxButton.YesNo) != MessageBoxResult.Yes) return;

            foreach (DataRow dr in cDataGrid.SelectedDataRows)
            {
                SBDataContext.RemoveConfig(CONFIG_TYPE.User, DataHelper.Str(dr, "ID"), false);
            }
        }
    }
}
