/*
 * Shows the configured adapters as a type tree beside a filterable grid, and runs add, copy,
 * modify, delete and refresh from the toolbar and file menu. The nested ThisModel loads the
 * adapter table and builds the tree. BindData pushes both into the controls on load and again
 * whenever the shared data context raises DataSetChanged. Choosing a tree node filters the grid,
 * and choosing a grid row loads that adapter's detail and type flags. The edit actions open the
 * adapter setting view in a modal OK/Cancel window.
 */
using System.CodeDom.Compiler;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;
using com.JALSAVAN.WPF.Infragistics.Controls;
using static com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.UI.Manager.Views.Adapter
{
	/// <summary>
	/// ViewAdapterMain.xaml에 대한 상호 작용 논리
	/// </summary>
	public partial class ViewAdapterMain : View, IFileMenu
	{
		public ViewAdapterMain()
		{
			InitializeComponent();

			InitThis();
		}

		/// <summary>
		/// Removes the handler from the shared observer first, so that a disposed view no longer
		/// rebinds data and is no longer kept alive by the observer's reference to it.
		/// </summary>
		public override void Dispose()
		{
			SBDataContext.sbDataContextObserver.DataSetChanged -= sbDataContextObserver_DataSetChanged;
			base.Dispose();
		}

		#region Property

		private ThisModel thisModel { get { return (ThisModel)Model; } }

		#endregion

		#region [ 초기화 ]
		private void InitThis()
		{
			Model = new ThisModel();
			Model.ExecuteCommand += Model_ExecuteCommand;
			Model.CanExecuteCommand += Model_CanExecuteCommand;
			// Hands the model to the main window toolbar, so the toolbar buttons run through
			// Model_ExecuteCommand and are enabled through Model_CanExecuteCommand.
			AppInfo.ViewMain.SetBindingToolbar(this, thisModel);

			SBDataContext.sbDataContextObserver.DataSetChanged += sbDataContextObserver_DataSetChanged;

			// Control event wiring and the first BindData wait for the InItLoaded callback; the
			// constructor only creates the model.
			InItLoaded += ViewAdapterMain_InItLoaded;
		}

		void ViewAdapterMain_InItLoaded(View view, ViewHandler cViewHandler)
		{
			this.tvTagList.SelectedItemChanged += tvTagList_SelectedItemChanged;
			cDataGrid.CellDoubleClick += cDataGrid_CellDoubleClick;
			cDataGrid.SelectedItemsChanged += cDataGrid_SelectedItemsChanged;

			BindData();
		}

		#endregion

		#region [ SBDataHelperObserver Event Handler ]

		void sbDataContextObserver_DataSetChanged()
		{
			BindData();
		}

		#endregion

		#region [ ThisModel Event Handler ]

		void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			if (cb.Equals(thisModel.cmdAdd))
				ActAddAdapter();
			if (cb.Equals(thisModel.cmdSaveAs))
				ActSaveAs();
			else if (cb.Equals(thisModel.cmdModify))
				ActModifyAdapter();
			else if (cb.Equals(thisModel.cmdRemove))
				ActDeleteAdapter();
			else if (cb.Equals(thisModel.cmdRefresh))
				SBDataContext.Refresh(CONFIG_TYPE.Adapter);
		}

		/// <summary>
		/// Add and Refresh are always enabled. Copy, Modify and Remove are enabled only while at
		/// least one grid row is selected; with no selection they return false.
		/// </summary>
		bool Model_CanExecuteCommand(ModelBase model, CommandBase cb, object parameter)
		{
			return (!cb.Equals(thisModel.cmdSaveAs)
				&& !cb.Equals(thisModel.cmdModify)
				&& !cb.Equals(thisModel.cmdRemove)) || (cDataGrid.SelectedDataRows.Count() > 0);
		}

		#endregion

		#region [ Controls Event Handler ]

		/// <summary>
		/// Level 0 is the "All" node, level 1 an adapter type, and level 2 a DBMS or WEB subtype.
		/// Filters are cleared first, so choosing "All" returns with the grid unfiltered.
		/// </summary>
		private void tvTagList_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
		{
			cDataGrid.ClearRecordFilters();

			if (tvTagList.GetTreeViewItemLevel(tvTagList.SelectedItem) < 1)
				return;

			// A type node filters the AdapterType column by the node's display text.
			if (tvTagList.GetTreeViewItemLevel(tvTagList.SelectedItem) < 2)
				cDataGrid.AddRecordFilter("AdapterType", tvTagList.SelectedItem.GetDisplay());
			else
			{
				// For a subtype node, the display text of path entry 2 (the subtype) filters the
				// "Type" column.
				var paths = tvTagList.GetSelectedPath();
				var top = paths.Count >= 1 ? paths[1].GetDisplay() : null;
				var lower = paths.Count >= 2 ? paths[2].GetDisplay() : null;
				cDataGrid.AddRecordFilter("Type", lower);
			}

			// Reassigns the table so the grid redraws with the new filters.
			cDataGrid.DataTable = thisModel.dtSBAdapter;
		}

		private void cDataGrid_CellDoubleClick(object sender, uDataGrid.CellDoubleClickRoutedEventArgs e)
		{
			ActModifyAdapter();
		}

		/// <summary>
		/// Does nothing when the selection is empty or the detail query returns no rows. In either
		/// case the detail controls and the type flags keep their previous values.
		/// </summary>
		private void cDataGrid_SelectedItemsChanged(object sender, Infragistics.Windows.DataPresenter.Events.SelectedItemsChangedEventArgs e)
		{
			if (cDataGrid.SelectedDataRow == null)
				return;

			var id = cDataGrid.SelectedDataRow.Str("ID");
			DataTable dt = SBDataContext.GetAdapterDetail(id);
			if (dt == null || dt.Rows.Count < 1)
				return;
			cViewHandler.cABControls.BindData(dt.Rows[0]);

			// Exactly one flag is true when AdapterTypeID is DBMS, WEB or SNMP, and all are false
			// for any other type.
			thisModel.IsDBMS = cDataGrid.SelectedDataRow.Str("AdapterTypeID").Equals("DBMS");
			thisModel.IsWEB = cDataGrid.SelectedDataRow.Str("AdapterTypeID").Equals("WEB");
			thisModel.IsSNMP = cDataGrid.SelectedDataRow.Str("AdapterTypeID").Equals("SNMP");
		}
		#endregion

		#region [ Biz ]

		/// <summary>
		/// Runs on load and on every DataSetChanged, so each add, copy or delete through the data
		/// context rebuilds the tree and the grid and moves the selection back to the first row.
		/// </summary>
		private void BindData()
		{
			thisModel.InitData();
			tvTagList.ListFill(thisModel.IpSBAdapterTree);
			cDataGrid.DataTable = thisModel.dtSBAdapter;
			if (thisModel.dtSBAdapter.Rows.Count > 0)
				cDataGrid.SelectedFirstRow();
		}

		#endregion

		#region [ Act ]

		private void ActAddAdapter()
		{
			View v = PrjFactory.View(PrjFactory.emView.ViewAdapterSetting);

			var win = new winWindow(v, winWindow.emWindowMode.OkCancel);
			win.ShowDialog();
		}

		/// <summary>
		/// Copies the selected adapter under a name entered by the user. For an adapter named
		/// "Main" the input box proposes "Main-Copy". Cancelling the box stops before anything is
		/// created.
		/// </summary>
		private void ActSaveAs()
		{
			DataRow dr = cDataGrid.SelectedDataRow;
			if (dr == null) return;

			string id = dr.Str("ID");

			ResultSet res = WindowsHelper.InputBoxTrans(Lang.Manager_AdapterManage_Toolbar_Tooltip_AddAs, Lang.Common_Label_Name, dr.Str("Name") + "-Copy");
			if (!res.Success) return;

			SB.Biz.Config.Adapter conf = SBDataContext.GetConfig(CONFIG_TYPE.Adapter, id) as SB.Biz.Config.Adapter;
			// The copy gets a new ID before it is created, so it is stored beside the source
			// config rather than over it. The editor then opens on that new ID.
			SBDataHelper.SetConfigNewID(conf);
			conf.Name = res.Value.ToString();
			SBDataContext.CreateConfig(CONFIG_TYPE.Adapter, conf);

			View v = PrjFactory.View(PrjFactory.emView.ViewAdapterSetting, conf.ID);

			winWindow win = new winWindow(v, winWindow.emWindowMode.OkCancel);
			win.ShowDialog();
		}


		private void ActModifyAdapter()
		{
			DataRow dr = cDataGrid.SelectedDataRow;
			if (dr == null) return;

			View v = PrjFactory.View(PrjFactory.emView.ViewAdapterSetting, dr.Str("ID"));

			var win = new winWindow(v, winWindow.emWindowMode.OkCancel);
			win.ShowDialog();
		}

		/// <summary>
		/// Asks once, then removes every selected row by its ID.
		/// </summary>
		private void ActDeleteAdapter()
		{
			if (WindowsHelper.MsgBox(Lang.Common_Popup_DeleteSure, messageBoxButton: MessageBoxButton.YesNo) != MessageBoxResult.Yes)
				return;

			foreach (DataRow dr in cDataGrid.SelectedDataRows)
				SBDataContext.RemoveConfig(CONFIG_TYPE.Adapter, dr.Str("ID"));
		}
		#endregion

		#region [IFMenuCommand Members]

		/// <summary>
		/// 파일 메뉴 아이템
		/// </summary>
		/// <returns></returns>
		public FMenuItems GetFileMenuItems()
		{
			// The file menu shows the same commands as the toolbar, taken from the model's
			// MenuItems.
			return ((IFMenuCommand)ViewModel.CommandSet).MenuItems;
		}

		#endregion

		#region ThisModel Class
		/// <summary>
		/// Holds the five commands with their menu entries and icons, the adapter table, the type
		/// tree, and the three type flags that the detail controls bind to through
		/// NotifyPropertyChanged.
		/// </summary>
		private class ThisModel : ModelBase, IFMenuCommand
		{
			public FMenuItems MenuItems { get; set; }
			public CommandBase cmdAdd { get; set; }
			public CommandBase cmdSaveAs { get; set; }
			public CommandBase cmdModify { get; set; }
			public CommandBase cmdRemove { get; set; }
			public CommandBase cmdRefresh { get; set; }

			struct Variables
			{
				internal bool IsDBMS;
				internal bool IsWEB;
				internal bool IsSNMP;
			}
			Variables variables;

			public ThisModel()
			{
				this.cmdAdd = new CommandBase(this, "cmdAdd");
				this.cmdSaveAs = new CommandBase(this, "cmdSaveAs");
				this.cmdModify = new CommandBase(this, "cmdModify");
				this.cmdRemove = new CommandBase(this, "cmdRemove");
				this.cmdRefresh = new CommandBase(this, "cmdRefresh");

				MenuItems = new FMenuItems();
				MenuItems.AddMenuItem(Lang.Manager_AdapterManage_Toolbar_Tooltip_Add, cmdAdd, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/adapter_add.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_AdapterManage_Toolbar_Tooltip_AddAs, cmdSaveAs, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_saveas.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_AdapterManage_Toolbar_Tooltip_Modify, cmdModify, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/adapter_modify.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_AdapterManage_Toolbar_Tooltip_Delete, cmdRemove, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/adapter_delete.png"), true);
				MenuItems.AddMenuItem(Lang.Manager_AdapterManage_Toolbar_Tooltip_Refresh, cmdRefresh, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/common_refresh.png"), true);

				// The tree list must exist before InitData, because LoadSBAdapterTree clears it
				// and adds to it.
				IpSBAdapterTree = new IpList();
				InitData();
            }

			public bool IsDBMS
			{
				get { return variables.IsDBMS; }
				set
				{
					variables.IsDBMS = value;
					NotifyPropertyChanged("IsDBMS");
				}
			}
			public bool IsWEB
			{
				get { return variables.IsWEB; }
				set
				{
					variables.IsWEB = value;
					NotifyPropertyChanged("IsWEB");
				}
			}
			public bool IsSNMP
			{
				get { return variables.IsSNMP; }
				set
				{
					variables.IsSNMP = value;
					NotifyPropertyChanged("IsSNMP");
				}
			}

			public DataTable dtSBAdapter { get; set; }
			public IpList IpSBAdapterTree { get; set; }


			internal void InitData()
			{
                LoadSBAdapter();
                LoadSBAdapterTree();
			}

			/// <summary>
			/// 어댑터 목록을 불러오고 표시 문구를 다국어 처리를 한다.
			/// </summary>
            public void LoadSBAdapter()
            {
				// Alias gives the Name, Description, AdapterType and Item columns localized
				// labels.
				DataTable dtInfo = ConfigDBManager.GetAdapterList(false);
				dtInfo.Alias("Name", Lang.Common_Label_Name);
				dtInfo.Alias("Description", Lang.Common_Label_Description);
				dtInfo.Alias("AdapterType", Lang.Common_Label_Type);
				dtInfo.Alias("Item", Lang.Common_Label_Item);
				dtSBAdapter = dtInfo;
			}

			/// <summary>
			/// 리스트
			/// <para>
			///     All > AdapterType > DBMSType / WEBType
			/// </para>
			/// </summary>
			public void LoadSBAdapterTree()
			{
				DataTable dt = SBDataContext.GetConfigDataTable(CONFIG_TYPE.Adapter);

				// Clearing first keeps repeated calls from stacking duplicate nodes.
				IpSBAdapterTree.Clear();
				IpWithChild ipAll = new IpWithChild("All", "All");
				IpSBAdapterTree.Add(ipAll);

				// Grouping yields one node per distinct AdapterType. The node shows the code name
				// but keeps the raw code as its value. Types other than DBMS and WEB get no
				// children.
				foreach (DataRow dr in dt.GroupBy("AdapterType").Rows)
				{
					string at = dr.Str("AdapterType");
					string display = CodeManager.GetCodeName("ADAPTER_TYPE", at);
					IpWithChild next = new IpWithChild(display, at);
					ipAll.Children.Add(next);

					//하위 레벨
					if (at.Equals("DBMS"))
					{
						// Grouping by type and subtype gives one child per distinct DBMSType. For
						// example, three DBMS adapters of subtypes A, A and B produce two
						// children.
						foreach (DataRow row in dt.CloneSelectRows("AdapterType='DBMS'", "").GroupBy("AdapterType,DBMSType").Rows)
						{
							string type = row.Str("DBMSType");
							// Blank and INTERNAL subtypes are left out of the tree.
							if (type.IsNullEmpty() || type.Equals("INTERNAL"))
								continue;

							next.Children.Add(new IpWithChild(type, type));
						}
					}
					else if (at.Equals("WEB"))
					{
						foreach (DataRow row in dt.CloneSelectRows("AdapterType='WEB'", "").GroupBy("AdapterType,WEBType").Rows)
						{
							string type = row.Str("WEBType");
							if (type.IsNullEmpty()) continue;

							next.Children.Add(new IpWithChild(type, type));
						}
					}
                }
			}
		}

		#endregion
	}
}
