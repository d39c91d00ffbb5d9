/*
 * Shows the template management screen: a tag tree, a template grid and a preview canvas. The
 * nested ThisModel loads the template table from ConfigDBManager, narrowed to one tag when one is
 * chosen, and builds the tag tree from SBDataContext; BindData copies both into the controls.
 * Toolbar commands modify or remove the selected template. A tag command set from PrjFactory
 * supplies the tree's context menu for adding, renaming, deleting and refreshing tags. Selecting a
 * grid row draws that template's components on the canvas, and TemplateChanged from the data
 * context's observer triggers BindData until Dispose unhooks it.
 */
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.Infragistics.Controls;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics;
using CONFIG_TYPE = com.JALSAVAN.SB.Common.CodeLib.CONFIG_TYPE;

namespace com.JALSAVAN.SB.UI.Manager.Views.Template
{
    /// <summary>
    /// ViewTemplateMain.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ViewTemplateMain : View
    {
        #region class ThisModel
        /// <summary>
        /// The constructor only builds commands and menu items; IpTemplateTree and dtTemplate stay
        /// null until LoadData runs, which first happens through BindData on InItLoaded.
        /// </summary>
        class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }
            public CommandBase cmdModify { get; set; }
            public CommandBase cmdRemove { get; set; }
           

            public ThisModel()
            {
                cmdModify = new CommandBase(this, "cmdModify");
                cmdRemove = new CommandBase(this, "cmdRemove");
                
                MenuItems = new FMenuItems();
                MenuItems.AddMenuItem(Lang.Manager_TemplateManage_Toolbar_Tooltip_Modify, cmdModify, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/template_modify.png"));
                MenuItems.AddMenuItem(Lang.Manager_TemplateManage_Toolbar_Tooltip_Delete, cmdRemove, ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/template_delete.png"));

                
            }

            public IpList IpTemplateTree { get; set; }
            public DataTable dtTemplate { get; set; }

            /// <summary>
            /// Loads the template list with a null tag and rebuilds the tag tree.
            /// </summary>
            public void LoadData()
            {
                LoadTemplateDataTable(null);
                LoadTemplateTree();
            }
            public void LoadTemplateDataTable(string tagName)
            {
                // The tree handler passes null when a group is selected and a tag's display text
                // when a tag is selected.
                var dt = ConfigDBManager.GetTemplateList(tagName);
                DataHelper.Alias(dt, "Name", Lang.Common_Label_Name);
                DataHelper.Alias(dt, "Description", Lang.Common_Label_Description);
                this.dtTemplate = dt;
            }
            public void LoadTemplateTree()
            {
                // A fresh IpList replaces the previous tree on every call.
                this.IpTemplateTree = new IpList();

                var imgTag = ConvertHelper.packUriToImageSource(@"pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/tag.png");
                var dtGroup = SBDataContext.GetTagTree(CONFIG_TYPE.Template);
                // The rows carry both group and node columns. Distinct GroupID/GroupTitle pairs
                // become group nodes, and a Select on each GroupID gathers that group's rows as
                // tag children keyed by NodeID.
                foreach (DataRow drGroup in dtGroup.DistinctToTable("GroupID", "GroupTitle").Rows)
                {
                    var iGroup = new IpWithChildImage(DataHelper.Str(drGroup, "GroupTitle"), DataHelper.Str(drGroup, "GroupID"));
                    foreach (DataRow drTag in dtGroup.Select("GroupID='" + DataHelper.Str(drGroup, "GroupID") + "'"))
                    {
                        var iTag = new IpWithImage(DataHelper.Str(drTag, "NodeTitle"), DataHelper.Str(drTag, "NodeID"), imgTag);
                        iGroup.AddChild(iTag);
                    }
                    this.IpTemplateTree.Add(iGroup);
                }
            }
            
        }
        #endregion class ThisModel

        private ThisModel thisModel
        {
            get { return (ThisModel)this.Model; }
        }

        /// <summary>
        /// Tag commands from PrjFactory; their MenuItems become the tree's context menu, and their
        /// ExecuteCommand goes to tagCommand_ExecuteCommand.
        /// </summary>
        PrjFactory.Command.CommandTag tagCommand;

        public ViewTemplateMain()
        {
            InitializeComponent();

            this.InitThis();
        }

        private void InitThis()
        {
            // The model comes first because the command wiring and SetBindingToolbar read it
            // through thisModel. Control handlers are attached here, but data loads only on
            // InItLoaded.
            this.Model = new ThisModel();
            this.InItLoaded += ViewTemplateMain_InItLoaded;
            this.thisModel.ExecuteCommand += this.thisModel_ExecuteCommand;
            this.thisModel.CanExecuteCommand += this.thisModel_CanExecuteCommand;
            this.tagCommand = PrjFactory.Command.Tag();
            this.tagCommand.ExecuteCommand += tagCommand_ExecuteCommand;
            this.cTreeView.ContextMenu = FMenuItems.GetContextMenu(this.tagCommand.MenuItems);

            this.cTreeView.SelectedItemChanged += cTreeView_SelectedItemChanged;
            this.cDataGrid.SelectedItemsChanged += cDataGrid_SelectedItemsChanged;
            this.cDataGrid.CellDoubleClick += cDataGrid_CellDoubleClick;

            AppInfo.ViewMain.SetBindingToolbar(this, this.thisModel);
            SBDataContext.sbDataContextObserver.TemplateChanged += sbDataContextObserver_TemplateChanged;
        }
        public override void Dispose()
        {
            // Unhooks TemplateChanged so the observer stops calling BindData on this view once it
            // is disposed.
            SBDataContext.sbDataContextObserver.TemplateChanged -= sbDataContextObserver_TemplateChanged;

            base.Dispose();
        }

        private void ViewTemplateMain_InItLoaded(View view, ViewHandler cViewHandler)
        {
            this.BindData();
        }
        private void sbDataContextObserver_TemplateChanged()
        {
            this.BindData();
        }


        private void thisModel_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdModify))
            {
                ActCmdModify();
            }
            else if (cb.Equals(thisModel.cmdRemove))
            {
                // Removes only the row returned by SelectedDataRow; with no row, nothing happens.
                var dr = this.cDataGrid.SelectedDataRow;
                if (dr == null) return;
                SBDataContext.RemoveConfig(CONFIG_TYPE.Template, DataHelper.Str(dr, "ID"), true);
            }
        }
        private bool thisModel_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Modify and remove need at least one selected grid row; every other command is
            // allowed.
            if (cb.Equals(thisModel.cmdModify) || cb.Equals(thisModel.cmdRemove))
            {
                return this.cDataGrid.SelectedDataRows.Count() > 0;
            }
            return true;
        }
        private void tagCommand_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Refresh rebinds directly; add, modify and remove only call SBDataContext and do not
            // rebind here.
            if (cb.Equals(this.tagCommand.cmdTagAdd))
            {
                this.ActCmdTagAdd();
            }
            else if (cb.Equals(this.tagCommand.cmdTagModify))
            {
                this.ActCmdTagModify();
            }
            else if (cb.Equals(this.tagCommand.cmdTagRemove))
            {
                ActCmdTagRemove();
            }
            else if (cb.Equals(this.tagCommand.cmdTagRefresh))
            {
                this.BindData();
            }
        }

        /// <summary>
        /// Reloads the model and replaces the tree and the grid contents; any tag filter chosen in
        /// the tree is lost because LoadData uses a null tag.
        /// </summary>
        private void BindData()
        {
            this.thisModel.LoadData();

            this.cTreeView.ListFill(this.thisModel.IpTemplateTree);
            this.cDataGrid.DataTable = this.thisModel.dtTemplate;
        }

        private void ActCmdModify()
        {
            var dr = this.cDataGrid.SelectedDataRow;
            if (dr == null) return;

            // Editing is handed to SBViewHelperManager with the template's ID.
            SBViewHelperManager.TemplateModify(DataHelper.Str(dr, "ID"));
        }
        private void ActCmdTagAdd()
        {
            // Creates a tag only when the input box reports Success; the entered value is
            // converted to a string and passed as a one-element array.
            var result = WindowsHelper.InputBoxTrans(Lang.Common_CtxMenu_TagAdd);
            if (result.Success)
            {
                SBDataContext.CreateTags(CONFIG_TYPE.Template, new string[] { TypeHelper.c.Str(result.Value) }, null);
            }
        }
        private void ActCmdTagModify()
        {
            // The tag is identified by the selected tree item's display text, and an empty or null
            // text stops here. The input box starts with the current name, and UpdateTagAll
            // replaces it with the entered one.
            var tag = ItemPairs.GetDisplay(this.cTreeView.SelectedItem);
            if (TypeHelper.IsNullEmpty(tag)) return;
            var result = WindowsHelper.InputBoxTrans(Lang.Common_CtxMenu_TagModify, null, tag);
            if (result.Success)
            {
                SBDataContext.UpdateTagAll(CONFIG_TYPE.Template, tag, TypeHelper.c.Str(result.Value));
            }
        }
        private void ActCmdTagRemove()
        {
            // Deletes the tag whose name is the selected item's display text.
            var tag = ItemPairs.GetDisplay(this.cTreeView.SelectedItem);
            SBDataContext.DeleteTag(CONFIG_TYPE.Template, tag, null);
        }
        
        private void cTreeView_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Top-level tree items are groups, so selecting one lists every template. A nested
            // item is a tag, and its display text narrows the list.
            if (this.cTreeView.Items.Contains(this.cTreeView.SelectedItem))
            {
                this.thisModel.LoadTemplateDataTable(null);
            }
            else
            {
                var tag = ItemPairs.GetDisplay(this.cTreeView.SelectedItem);
                this.thisModel.LoadTemplateDataTable(tag);
            }
            this.cDataGrid.DataTable = this.thisModel.dtTemplate;
        }
        private void cDataGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
        {
            // Clears the canvas first, so a selection with no row leaves it empty.
            this.cSBViewerCanvas.ClearElements();
            var dr = this.cDataGrid.SelectedDataRow;
            if (dr == null) return;
            var template = SBDataContext.GetConfig(CONFIG_TYPE.Template, DataHelper.Str(dr, "ID")) as Biz.Config.Template;

            // Works in two passes. The first builds preview elements and grows a bounding box from
            // each element's Left, Top, Width and Height; the second places each element relative
            // to the box's top-left corner.
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            var childrenList = new List<UIElement>();
            foreach (var child in template.Components)
            {
                var config = child.Value as Element;
                var ele = SBViewHelper.LoadElementByConfig(config, DsnElementMode.Preview);
                // A component whose element fails to load is skipped and does not affect the box.
                if (ele == null) continue;
                var dsnProperty = ((IDsnElement)ele).DsnProperty;
                if (minX > dsnProperty.Left) minX = dsnProperty.Left;
                if (minY > dsnProperty.Top) minY = dsnProperty.Top;
                if (maxY < dsnProperty.Top + dsnProperty.Height) maxY = dsnProperty.Top + dsnProperty.Height;
                if (maxX < dsnProperty.Left + dsnProperty.Width) maxX = dsnProperty.Left + dsnProperty.Width;

                childrenList.Add(ele);
            }
            foreach (var child in childrenList)
            {
                var dsnProperty = ((IDsnElement)child).DsnProperty;
                // Example: elements at (100,50) sized 40x20 and at (120,80) sized 30x10 give minX
                // 100, minY 50, maxX 150 and maxY 90. They land at (0,0) and (20,30), and the
                // canvas becomes 50 by 40.
                this.cSBViewerCanvas.AddElement(child, new Point(dsnProperty.Left - minX, dsnProperty.Top - minY));
            }
            // When no element loaded, the minimums stay double.MaxValue and the maximums
            // double.MinValue, so the raw span is negative; each span goes through
            // MathHelper.MoreMinimum with 0.
            this.cSBViewerCanvas.Width = MathHelper.MoreMinimum(maxX - minX, 0);
            this.cSBViewerCanvas.Height = MathHelper.MoreMinimum(maxY - minY, 0);
        }

        /// <summary>
        /// A cell double-click runs the same path as the modify command.
        /// </summary>
        private void cDataGrid_CellDoubleClick(object sender, uDataGrid.CellDoubleClickRoutedEventArgs e)
        {
            this.ActCmdModify();
        }        
    }
}
