/*
 * Lists the current user's saved views with a toolbar for new, edit, delete, save-as, share,
 * preview and refresh. The nested ThisModel owns the commands and menu items and the list items.
 * It rebuilds the list whenever the data-context observer raises ViewChanged, and it unsubscribes
 * on Dispose. Each load appends a dummy row, which the template selector renders as an add-new
 * tile. The view routes toolbar commands by comparing them with the model's command objects. It
 * also keeps the detail thumbnail at a 0.7 height-to-width ratio.
 */
using System;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Collections.ObjectModel;
using System.Data;
using com.JALSAVAN.SB.UI.Manager.Models;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Model;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBView
{
    public partial class ViewSBViewList : View
    {
        /// <summary>
        /// Implements IFMenuCommand so its MenuItems can be bound to the main toolbar through
        /// SetBindingToolbar in InitThis.
        /// </summary>
        public class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }
            public CommandBase cmdNew { get; set; }
            public CommandBase cmdEdit { get; set; }
            public CommandBase cmdDelete { get; set; }
            public CommandBase cmdSaveAs { get; set; }
            public CommandBase cmdShared { get; set; }
            public CommandBase cmdPreview { get; set; }
            public CommandBase cmdRefresh { get; set; }

            public ThisModel()
            {
                // Each command is created with this model as owner. Model_ExecuteCommand later
                // tells them apart by comparing these instances, not their names.
                cmdNew = new CommandBase(this, "cmdNew");
                cmdEdit = new CommandBase(this, "cmdEdit");
                cmdDelete = new CommandBase(this, "cmdDelete");
                cmdSaveAs = new CommandBase(this, "cmdSaveAs");
                cmdShared = new CommandBase(this, "cmdShared");
                cmdPreview = new CommandBase(this, "cmdPreview");
                cmdRefresh = new CommandBase(this, "cmdRefresh");

                MenuItems = new FMenuItems();

                //신규
                if (AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly)
                {
                    MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_New, cmdNew, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_new.png")); //도구모음
                }
                //편집
                if (AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly)
                {
                    MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_Edit, cmdEdit, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_edit.png")); //도구모음
                }
                //삭제
                MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_Delete, cmdDelete, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_delete.png")); //도구모음

                //다른이름으로
                if (AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly)
                {
                    MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_SaveAs, cmdSaveAs, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_saveas.png")); //도구모음
                }
                //공유  
                MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_Share, cmdShared, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/view_sharing.png")); //도구모음
                //미리보기  
                MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_Preview, cmdPreview, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_preview.png")); //도구모음
                //리프레쉬 
                MenuItems.AddMenuItem(Lang.Manager_Viewlist_Toolbar_Tooltip_Refresh, cmdRefresh, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_refresh.png")); //도구모음

                // The collection must exist before InitData, because LoadSBViewList starts by
                // clearing it.
                SBViewListItems = new ObservableCollection<SBViewListItem>();
                InitData();

                // Subscribing here makes the list reload whenever the observer reports a view
                // change.
                SBDataContext.sbDataContextObserver.ViewChanged += new SBDataContextObserver.ViewChangedHandler(sbDataContextObserver_ViewChanged);
            }

            public void InitData()
            {
                LoadSBViewList();
            }

            public override void Dispose()
            {
                base.Dispose();

                // A new delegate over the same target and method compares equal, so this removes
                // the handler added in the constructor. Without it, the observer reached through
                // SBDataContext would keep calling into a disposed model.
                SBDataContext.sbDataContextObserver.ViewChanged -= new SBDataContextObserver.ViewChangedHandler(sbDataContextObserver_ViewChanged);
            }

            void sbDataContextObserver_ViewChanged()
            {
                InitData();
            }

            public ObservableCollection<SBViewListItem> SBViewListItems { get; set; }
            private void LoadSBViewList()
            {
                // Clearing first makes every reload a full rebuild, so repeated ViewChanged events
                // never duplicate entries or the trailing dummy row.
                SBViewListItems.Clear();

                DataTable viewList = SBDataContext.GetUserViewList(LoginData.UserID);
                foreach (DataRow row in viewList.Rows)
                {
                    SBViewListItem item = new SBViewListItem();
                    // Only the row's ID is taken from the table; LoadConfigSimple fills in the
                    // rest of the item. For example, a table of 3 rows yields 4 items, with the
                    // dummy last.
                    item.LoadConfigSimple(row.Str("ID"));
                    SBViewListItems.Add(item);
                }
                //추가 행
                {
                    // The dummy row gets a display name and the IsDummy flag but no ID.
                    // Double-click and the template selector treat it as "create new".
                    SBViewListItem item = new SBViewListItem();
                    item.ViewName = Lang.Manager_Viewlist_Tab_Right_New;
                    item.IsDummy = true;
                    SBViewListItems.Add(item);
                }
            }

            public class SBViewListItem : ModelSBView
            {
                /// <summary>
                /// IsDummy lives in a private struct field. The property setter raises change
                /// notification so bound templates can react.
                /// </summary>
                struct Variables
                {
                    internal bool IsDummy;
                }
                Variables variables = new Variables();

                public bool IsDummy
                {
                    get { return variables.IsDummy; }
                    set { variables.IsDummy = value; NotifyPropertyChanged("IsDummy"); }
                }
            }
        }

        private class ViewListTemplateSelector : DataTemplateSelector
        {
            public DataTemplate NormalDataTemplate { get; set; }
            public DataTemplate AddNewDataTemplate { get; set; }

            /// <summary>
            /// Returns the add-new template only for a dummy SBViewListItem. Real items, and any
            /// object of another type, get the normal template.
            /// </summary>
            public override DataTemplate SelectTemplate(object item, DependencyObject container)
            {
                ThisModel.SBViewListItem listItem = item as ThisModel.SBViewListItem;
                if (listItem != null)
                {
                    if (listItem.IsDummy)
                        return AddNewDataTemplate;
                    return NormalDataTemplate;
                }
                return NormalDataTemplate;
            }
        }

        private ThisModel thisModel
        {
            // The cast relies on InitThis assigning a ThisModel to Model before this property is
            // read.
            get { return (ThisModel)Model; }
        }

        public ViewSBViewList()
        {
            InitializeComponent();
            InitThis();
        }

        public override void Dispose()
        {
            base.Dispose();
        }

        private void InitThis()
        {
            // The model must be assigned before SetBindingToolbar and before any thisModel access,
            // because both read Model.
            Model = new ThisModel();
            Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);
            AppInfo.ViewMain.SetBindingToolbar(this, thisModel);

            InItLoaded += new View.InItLoadedHandler(ViewSBViewList_InItLoaded);

            ViewListTemplateSelector templateSelector = new ViewListTemplateSelector();
            // Both templates are looked up by key in this view's resources; the as-cast yields
            // null if a key is missing.
            templateSelector.NormalDataTemplate = Resources["NormalDataTemplate"] as DataTemplate;
            templateSelector.AddNewDataTemplate = Resources["AddNewDataTemplate"] as DataTemplate;
            // WPF ignores ItemTemplateSelector while ItemTemplate is set, so clearing ItemTemplate
            // is what lets the selector take effect.
            this.cListBox.ItemTemplate = null;
            this.cListBox.ItemTemplateSelector = templateSelector;

            cGridSplitter.DragCompleted += new System.Windows.Controls.Primitives.DragCompletedEventHandler(cGridSplitter_DragCompleted);
        }

        private void ViewSBViewList_InItLoaded(View view, ViewHandler cViewHandler)
        {
            // The list box is given the model's observable collection itself, so later rebuilds
            // show up without refilling.
            cListBox.FillSelector(thisModel.SBViewListItems);
            cListBox.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(cListBox_MouseDoubleClick);

            // UIHelper.Width is read only once the detail area has loaded; the height keeps a 0.7 ratio,
            // so a width of 200 gives a height of 140.
            detailArea.Loaded += (c, e) =>
                {
                    imgDetailThumbnail.Width = UIHelper.Width(detailArea);
                    imgDetailThumbnail.Height = imgDetailThumbnail.Width * 0.7;//썸네일 비율..
                };
        }

        void cGridSplitter_DragCompleted(object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            // Deferred to the dispatcher at Input priority so that ActualWidth reflects the layout
            // after the splitter moved. For example, 300 wide gives 210 high.
            imgDetailThumbnail.Dispatcher.BeginInvoke(DispatcherPriority.Input, new System.Threading.ThreadStart(delegate {
                imgDetailThumbnail.Width = detailArea.ActualWidth;
                imgDetailThumbnail.Height = imgDetailThumbnail.Width * 0.7;//썸네일 비율..
            }));
        }

        void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Commands are matched against the model's instances in order. Anything unmatched
            // falls through to WindowsHelper.MsgBox준비중.
            if (cb.Equals(thisModel.cmdNew))
            {
                ModelMainMenu.RunMenu_View("NewView");
            }
            else if (cb.Equals(thisModel.cmdEdit))
            {
                ActCmdViewEdit();
            }
            else if (cb.Equals(thisModel.cmdDelete))
            {
                ActCmdViewDelete();
            }
            else if (cb.Equals(thisModel.cmdSaveAs))
            {
                string selectedViewID = GetSelectedViewID();
                // Save As runs only when an ID is selected; a null or empty ID makes it do
                // nothing. Share and Preview pass the ID on without this check.
                if (!selectedViewID.IsNullEmpty())
                {
                    ModelMainMenu.RunMenu_View("ViewSaveAs", selectedViewID);
                }
            }
            else if (cb.Equals(thisModel.cmdShared))
            {
                PrjActions.ViewShared(GetSelectedViewID());
            }
            else if (cb.Equals(thisModel.cmdPreview))
            {
                PrjActions.ViewPreview(GetSelectedViewID());
            }
            else if (cb.Equals(thisModel.cmdRefresh))
            {
                SBDataContext.Refresh(CONFIG_TYPE.View);
            }
            else
            {
                WindowsHelper.MsgBox준비중();
            }
        }

        void cListBox_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // In view-only mode double-click does nothing, which matches the New and Edit buttons
            // being left off the toolbar.
            if (AppInfo.ViewModelMain.modelMainMenu.IsNotViewOnly)
            {
                ThisModel.SBViewListItem selectedItem = cListBox.SelectedItem as ThisModel.SBViewListItem;
                if (selectedItem == null) return;
                // The dummy row opens the new-view screen instead of editing, since it has no view
                // behind it.
                if (selectedItem.IsDummy)
                    ModelMainMenu.RunMenu_View("NewView");
                else
                    ActCmdViewEdit();
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selection is not an SBViewListItem.
        /// </summary>
        public string GetSelectedViewID()
        {
            ThisModel.SBViewListItem selectedItem = cListBox.SelectedItem as ThisModel.SBViewListItem;
            if (selectedItem == null) return null;

            return selectedItem.ID;
        }

        private void ActCmdViewEdit()
        {
            PrjActions.ViewEdit(GetSelectedViewID());
        }

        private void ActCmdViewDelete()
        {
            ThisModel.SBViewListItem selectedItem = cListBox.SelectedItem as ThisModel.SBViewListItem;
            if (selectedItem == null) return;

            // Deletion needs a selection; the view name is passed along with the ID to the helper.
            SBViewHelper.ActDeleteView(selectedItem.ID, selectedItem.ViewName);
        }
    }
}
