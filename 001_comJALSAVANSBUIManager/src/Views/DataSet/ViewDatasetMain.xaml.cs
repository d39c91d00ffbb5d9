/*
 * Runs the dataset management screen: a tag tree filters a dataset grid, a toolbar runs add,
 * save-as, detail, remove and refresh, and a context menu on the tree manages tags. The nested
 * model loads the grid table and the tree items from SBDataContext, and the view binds them to its
 * controls. The dataset and tag actions write through SBDataContext and do not rebind the controls
 * themselves. For that the view relies on the observer's DataSetChanged event, subscribed in
 * InitThis and removed in Dispose, which rebuilds the tree and the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.WPF.AppCore.Interface;


namespace com.JALSAVAN.SB.UI.Manager.Views.DataSet
{
	/// <summary>
	/// ViewDatasetMain.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ViewDatasetMain : View
	{

		///////////////////////////////////////////////////////////////////////////
		#region Var ( Model, PrjVariable )
		///////////////////////////////////////////////////////////////////////////
		#region Model
		private ThisModel		thisModel
		{
			// Null unless Model is a ThisModel; InitThis assigns one before any handler runs.
			get { return Model as ThisModel; }
		}

		/// <summary>
		/// Holds the five toolbar commands and the data bound to the tree and the grid. Its
		/// constructor loads that data at once, so creating it queries SBDataContext.
		/// </summary>
		public class ThisModel : ModelBase, IFMenuCommand
		{
			#region FMenu ItemsSource
			public FMenuItems MenuItems { get; set; }
			#endregion


			#region Command
			public		CommandBase		cmdAdd			{ get; set; }
			public		CommandBase		cmdSaveAs		{ get; set; }
			public		CommandBase		cmdDetail		{ get; set; }
			public		CommandBase		cmdRemove		{ get; set; }
			public		CommandBase		cmdRefresh		{ get; set; }
			#endregion




			///////////////////////////////////////////////////////////////////////////
			#region Constructor
			///////////////////////////////////////////////////////////////////////////
			public ThisModel()
			{
				// Command
				cmdAdd				= new CommandBase(this, "cmdAdd");
				cmdSaveAs			= new CommandBase(this, "cmdSaveAs");
				cmdDetail			= new CommandBase(this, "cmdDetail");
				cmdRemove			= new CommandBase(this, "cmdRemove");
				cmdRefresh			= new CommandBase(this, "cmdRefresh");

				// Each entry pairs a localized tooltip and a packed icon resource with one
				// command.
				MenuItems = new FMenuItems();
				MenuItems.AddMenuItem(Lang.Manager_DatasetManage_Toolbar_Tooltip_Add, cmdAdd, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/dataset_add.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_DatasetManage_Toolbar_Tooltip_AddAs, cmdSaveAs, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_saveas.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_DatasetManage_Toolbar_Tooltip_View, cmdDetail, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/dataset_detail.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_DatasetManage_Toolbar_Tooltip_Delete, cmdRemove, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/dataset_delete.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_DatasetManage_Toolbar_Tooltip_Refresh, cmdRefresh, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_refresh.png"), true);

				// Must be created before InitData, because LoadSBDataSetTags clears and fills it.
				IpSBDataSetTags		= new IpList();

				InitData();
			}
			#endregion




			///////////////////////////////////////////////////////////////////////////
			#region Property ( treelist )
			///////////////////////////////////////////////////////////////////////////
			public IpList		IpSBDataSetTags;
			#endregion


			///////////////////////////////////////////////////////////////////////////
			#region Property ( grid )
			///////////////////////////////////////////////////////////////////////////
			public DataTable	dtSBDataSet		{ get; set; }
			#endregion



			///////////////////////////////////////////////////////////////////////////
			#region Init Data
			///////////////////////////////////////////////////////////////////////////
			public void LoadSBDataSet(string tagName)
			{
				// tagName is null for the unfiltered list, as from InitData or when a top-level
				// group node is selected. The rows are copied through CloneSelectRows with no
				// filter and "Name".
				DataTable dt	= SBDataContext.GetDatasetList(tagName).CloneSelectRows(null, "Name");

				// Captions change, but the raw column names stay in use: ActSaveAs and
				// ActShowDetail read ID, Name and AdapterID from rows by those names.
				dt.Alias("Name", Lang.Common_Label_Name);
				dt.Alias("Description", Lang.Common_Label_Description);
				dt.Alias("DatasetType", Lang.Common_Label_Category);
				dt.Alias("Interval", Lang.Common_Label_IntervalQuery);
				dt.Alias("AdapterName", Lang.Common_Label_Adapter);

				dtSBDataSet = dt;
			}

			public void LoadSBDataSetTags()
			{
				// Cleared first so that repeated BindData calls do not duplicate groups.
				IpSBDataSetTags.Clear();

				ImageSource	is_image_tag	= ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/tag.png");
				DataTable dt				= SBDataContext.GetTagTree(CONFIG_TYPE.Dataset);

				// Builds a two-level tree with one parent per distinct GroupID and GroupTitle
				// pair, whose children are that group's tag nodes, each with the tag icon. For
				// example, rows (G1,A), (G1,B) and (G2,C) give G1 with A and B, and G2 with C.
				foreach(DataRow drg in dt.DistinctToTable("GroupID", "GroupTitle").Rows)
				{
					IpWithChildImage	iPairT	= new IpWithChildImage(drg.Str("GroupTitle"), drg.Str("GroupID"), null);
					foreach(DataRow dr in dt.Select("GroupID='" + drg.Str("GroupID") + "'"))
					{
						IpWithImage		iPairC		= new IpWithImage(dr.Str("NodeTitle"), dr.Str("NodeID"), is_image_tag);
						iPairT.AddChild(iPairC);
					}
					IpSBDataSetTags.Add(iPairT);
				}
			}

			public void InitData()
			{
				// Always loads the unfiltered list, so any tag filter chosen in the tree is
				// dropped.
				LoadSBDataSet(null);
				LoadSBDataSetTags();
			}
			#endregion
			#endregion
			///////////////////////////////////////////////////////////////////////////
		}
		#endregion
		///////////////////////////////////////////////////////////////////////////

		#region PrjVariables
		PrjFactory.Command.CommandTag			tagCommand;
		#endregion
		///////////////////////////////////////////////////////////////////////////





		///////////////////////////////////////////////////////////////////////////
		#region Constructor
		///////////////////////////////////////////////////////////////////////////
		public ViewDatasetMain()
		{
			this.InitializeComponent();
			this.InitThis();
		}
		#endregion



		///////////////////////////////////////////////////////////////////////////
		#region Dispose
		///////////////////////////////////////////////////////////////////////////
		public override void Dispose()
		{
			// The observer's event keeps a reference to this handler, so without this line the
			// closed view would stay reachable and keep running BindData.
			SBDataContext.sbDataContextObserver.DataSetChanged -= sbDataContextObserver_DataSetChanged;

			base.Dispose();
		}
		#endregion




		///////////////////////////////////////////////////////////////////////////
		#region Init ( Load / Set )
		///////////////////////////////////////////////////////////////////////////
		void InitThis()
		{
			// Model
			Model					= new ThisModel();
			// Both handlers route the model's commands back to this view; CanExecute decides, from
			// the grid selection, whether three of them can run.
			Model.ExecuteCommand	+= new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);
			Model.CanExecuteCommand += new ModelBase.CanExecuteCommandHandler(Model_CanExecuteCommand);

			AppInfo.ViewMain.SetBindingToolbar(this, thisModel);

			// SBDataContext Event
			SBDataContext.sbDataContextObserver.DataSetChanged += new SBDataContextObserver.DataSetChangedHandler(sbDataContextObserver_DataSetChanged);

			// View
			InItLoaded += new InItLoadedHandler(ViewDatasetMain_InItLoaded);
		}

		void ViewDatasetMain_InItLoaded(View view, ViewHandler cViewHandler)
		{
			// Command
			tagCommand						= PrjFactory.Command.Tag();
			tagCommand.ExecuteCommand		+= new ModelBase.ExecuteCommandHandler(tagCommand_ExecuteCommand);
			tvTagList.ContextMenu			= FMenuItems.GetContextMenu(tagCommand.MenuItems);

			// Event
			tvTagList.SelectedItemChanged		+= new RoutedPropertyChangedEventHandler<object>(tvTagList_SelectedItemChanged);
			cDataGrid.CellDoubleClick			+= new com.JALSAVAN.WPF.Infragistics.Controls.uDataGrid.CellDoubleClickHandler(cDataGrid_CellDoubleClick);

			// Data Bind
			BindData();
		}
		#endregion



		///////////////////////////////////////////////////////////////////////////
		#region cViewHandler Events ( KeyDown, ExecuteCommand, DialogResult )
		///////////////////////////////////////////////////////////////////////////
		void sbDataContextObserver_DataSetChanged()
		{
			// Any dataset change reloads everything with no tag filter, so the tree filter and the
			// current row selection are reset.
			BindData();
		}
		#endregion



		///////////////////////////////////////////////////////////////////////////
		#region CommandModel Events ( GetStyle, CanExecute, Execute )
		///////////////////////////////////////////////////////////////////////////
		void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			// Refresh asks SBDataContext to reload rather than calling BindData directly.
			if(cb.Equals(thisModel.cmdAdd))				ActAddDataset();
			else if(cb.Equals(thisModel.cmdSaveAs))		ActSaveAs();
			else if(cb.Equals(thisModel.cmdDetail))		ActShowDetail();
			else if(cb.Equals(thisModel.cmdRemove))		ActDeleteDataset();
			else if(cb.Equals(thisModel.cmdRefresh))	SBDataContext.Refresh(CONFIG_TYPE.Dataset);
		}

		bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			// Save-as, detail and remove need at least one selected grid row; add and refresh are
			// always enabled.
			if( cb.Equals(thisModel.cmdSaveAs) || 
				cb.Equals(thisModel.cmdDetail) || 
				cb.Equals(thisModel.cmdRemove))	return cDataGrid.SelectedDataRows.Count() > 0;

			return true;
		}

		void tagCommand_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			if(cb.Equals(tagCommand.cmdTagAdd))			ActCmdTagAdd();
			else if(cb.Equals(tagCommand.cmdTagModify))	ActCmdTagModify();
			else if(cb.Equals(tagCommand.cmdTagRemove))	ActCmdTagRemove();
			else if(cb.Equals(tagCommand.cmdTagRefresh))BindData();
		}
		#endregion




		///////////////////////////////////////////////////////////////////////////
		#region Control Events
		///////////////////////////////////////////////////////////////////////////
		void tvTagList_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			// Items holds only the top-level group nodes, so selecting a group shows every
			// dataset, while selecting a child tag filters by its display text.
			if(tvTagList.Items.Contains(tvTagList.SelectedItem))			thisModel.LoadSBDataSet(null);
			else
			{
				string tagName	= ItemPairs.GetDisplay(tvTagList.SelectedItem);
				thisModel.LoadSBDataSet(tagName);
			}
			// Rebinds the grid by hand, because LoadSBDataSet only replaces the model's property.
			cDataGrid.DataTable = thisModel.dtSBDataSet;
		}

		void cDataGrid_CellDoubleClick(object sender, com.JALSAVAN.WPF.Infragistics.Controls.uDataGrid.CellDoubleClickRoutedEventArgs e)
		{
			ActShowDetail();
		}
		#endregion



		///////////////////////////////////////////////////////////////////////////
		#region Bind Data
		///////////////////////////////////////////////////////////////////////////
		void BindData()
		{
			// Reloads both model collections with no tag filter, refills the tree and rebinds the
			// grid. Selecting the first row of a non-empty table enables the selection-dependent
			// commands.
			thisModel.InitData();
			tvTagList.ListFill(thisModel.IpSBDataSetTags);
			cDataGrid.DataTable = thisModel.dtSBDataSet;

			if(thisModel.dtSBDataSet.Rows.Count > 0) cDataGrid.SelectedFirstRow();
		}
		#endregion



		///////////////////////////////////////////////////////////////////////////
		#region Act Methods
		///////////////////////////////////////////////////////////////////////////
		void ActAddDataset()
		{
			// The grid is not refreshed here.
			View		dv	= PrjFactory.View(PrjFactory.emView.ViewDatasetSetting);
			winWindow	win	= new winWindow(dv, winWindow.emWindowMode.OkCancel);
			win.ShowDialog();
		}

		void ActSaveAs()
		{
			DataRow		dr	= cDataGrid.SelectedDataRow;
			if(dr == null)		return;

			string		id	= dr.Str("ID");

			// For a row named "Sales" the proposed name is "Sales-Copy"; cancelling leaves
			// everything unchanged.
			ResultSet	rs	= WindowsHelper.InputBoxTrans(Lang.Manager_DatasetManage_Toolbar_Tooltip_AddAs, Lang.Common_Label_Name, String.Format("{0}-Copy", dr.Str("Name")));
			if(rs.Success == false)	return;

			// The stored config is fetched by ID, given a new ID and the entered name, and created
			// before the settings dialog opens, so the copy exists even if that dialog is
			// cancelled.
			Dataset		c	= SBDataContext.GetConfig(CONFIG_TYPE.Dataset, id) as Dataset;

			SBDataHelper.SetConfigNewID(c);
			c.Name	= rs.Value.ToString();
			SBDataContext.CreateConfig(CONFIG_TYPE.Dataset, c);

			View		dv	= PrjFactory.View(PrjFactory.emView.ViewDatasetSetting, c.ID);
			winWindow	win	= new winWindow(dv, winWindow.emWindowMode.OkCancel);
			win.ShowDialog();
		}

		void ActShowDetail()
		{
			DataRow		dr	= cDataGrid.SelectedDataRow;
			if(dr == null)		return;

			// The header, such as the detail view name followed by "-Sales", identifies the tab;
			// when a tab with this header already exists, no new tab is added.
			string		header	= $"{ViewDatasetDetail.GetViewName()}-{dr.Str("Name")}";
			if(AppInfo.cTabbedView.HasViewByHeader(header, true))	return;

			View		dv	= PrjFactory.View(PrjFactory.emView.ViewDatasetDetail, dr.Str("AdapterID"), dr.Str("ID"));
			AppInfo.cTabbedView.AddView(dv, header);
		}

		void ActDeleteDataset()
		{
			// Only Yes continues, and then each selected row is removed by its ID, one call per
			// row.
			if(WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, messageBoxButton: MessageBoxButton.YesNo) != MessageBoxResult.Yes)	return;

			foreach(DataRow dr in cDataGrid.SelectedDataRows)
				SBDataContext.RemoveConfig(CONFIG_TYPE.Dataset, dr.Str("ID"));
		}




		void ActCmdTagAdd()
		{
			ResultSet	rs	= WindowsHelper.InputBoxTrans(Lang.Common_CtxMenu_TagAdd);
			if(rs.Success)
			{
				// The entered text becomes a single new tag, passed with a null third argument.
				SBDataContext.CreateTags(CONFIG_TYPE.Dataset, new string[]{rs.Value.Str()}, null);
			}
		}

		void ActCmdTagModify()
		{
			string		oldTagName	= ItemPairs.GetDisplay(tvTagList.SelectedItem);
			// Nothing happens when the selected node has an empty or null display text, as when
			// nothing is selected.
			if(oldTagName.IsNullEmpty())	return;

			ResultSet	rs	= WindowsHelper.InputBoxTrans(Lang.Common_CtxMenu_TagModify, content: oldTagName);
			if(rs.Success)
			{
				// Passes the old and new names to UpdateTagAll for dataset configs.
				SBDataContext.UpdateTagAll(CONFIG_TYPE.Dataset, oldTagName, rs.Value.Str());
			}
		}

		void ActCmdTagRemove()
		{
			// Uses the selected node's display text, which is a group title when a group is
			// selected, and deletes that tag at once without asking.
			string		tagName	= ItemPairs.GetDisplay(tvTagList.SelectedItem);
			SBDataContext.DeleteTag(CONFIG_TYPE.Dataset, tagName, null);
		}
		#endregion
	}
}
