/*
 * Shows one dataset's stored settings read-only and offers preview, edit and delete from the
 * toolbar. The view receives the adapter and dataset IDs through InitParameters, binds when its
 * InItLoaded event fires, and rebinds whenever the shared SBDataContext observer reports a dataset
 * change, so edits made in the settings dialog appear without reopening it. BindData clears all
 * controls first, then fills the fields, tags and column-alias grid, and for Event datasets the
 * severity and status mappings. Toolbar commands reach Model_ExecuteCommand through the model's
 * ExecuteCommand event.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;

using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common;

namespace com.JALSAVAN.SB.UI.Manager.Views.DataSet
{
    public partial class ViewDatasetDetail : View
    {
        /// <summary>
        /// Model bound to the view and toolbar. It carries the IDs set by InitParameters and two
        /// values derived in BindData.
        /// </summary>
        private class ThisModel : ModelBase, IFMenuCommand
        {
            public FMenuItems MenuItems { get; set; }

            public CommandBase cmdPreview { get; set; }
            public CommandBase cmdEdit { get; set; }
            public CommandBase cmdRemove { get; set; }

            public string DatasetID { get; set; }
            public string AdapterID { get; set; }

            public ThisModel()
            {
                this.cmdPreview = new CommandBase(this, "cmdPreview");
                this.cmdEdit = new CommandBase(this, "cmdEdit");
                this.cmdRemove = new CommandBase(this, "cmdRemove");
                this.MenuItems = new FMenuItems();

                this.MenuItems.AddMenuItem(Lang.Manager_DatasetDetail_Toolbar_Tooltip_PreviewData, cmdPreview, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/dataset_add.png"), true);
                this.MenuItems.AddMenuItem(Lang.Manager_DatasetDetail_Toolbar_Tooltip_Modify, cmdEdit, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/dataset_add.png"), true);
                this.MenuItems.AddMenuItem(Lang.Manager_DatasetDetail_Toolbar_Tooltip_Delete, cmdRemove, ConvertHelper.packUriToImageSource("pack://application:,,,/com.JALSAVAN.SB.UI.Base;component/Resources/Icon/dataset_add.png"), true);
            }

            /// <summary>
            /// Backing storage for the two notifying properties. Their setters raise the change
            /// under the property's own name, so bindings on IsSeverityGroupShow and AdapterType
            /// refresh.
            /// </summary>
            private struct Variables
            {
                internal bool IsSeverityGroupShow;
                internal string AdapterType;
            }

            Variables variables = new Variables();

            /// <summary>
            /// True only for datasets whose DatasetType is Event; BindData reads the severity and
            /// status mappings only in that case.
            /// </summary>
            public bool IsSeverityGroupShow
            {
                get
                {
                    return variables.IsSeverityGroupShow;
                }
                set
                {
                    variables.IsSeverityGroupShow = value;
                    this.NotifyPropertyChanged("IsSeverityGroupShow");
                }
            }

            public string AdapterType
            {
                get
                {
                    return variables.AdapterType;
                }
                set
                {
                    variables.AdapterType = value;
                    this.NotifyPropertyChanged("AdapterType");
                }
            }
        }


        public ViewDatasetDetail()
        {
            InitializeComponent();
            InitThis();

            // The handler stays attached to the shared observer until Dispose removes it. A view
            // that is never disposed keeps receiving changes and stays referenced by the observer.
            SBDataContext.sbDataContextObserver.DataSetChanged += new SBDataContextObserver.DataSetChangedHandler(sbDataContextObserver_DataSetChanged);
        }

        public override void Dispose()
        {
            // A new delegate for the same method on the same instance compares equal to the one
            // added in the constructor, so this line removes that handler.
            SBDataContext.sbDataContextObserver.DataSetChanged -= new SBDataContextObserver.DataSetChangedHandler(sbDataContextObserver_DataSetChanged);
            base.Dispose();
        }

        private void InitThis()
        {
            // The model must exist before the ExecuteCommand subscription and the toolbar binding
            // below, because both use it.
            this.Model = new ThisModel();

            this.Model.ExecuteCommand += new ModelBase.ExecuteCommandHandler(Model_ExecuteCommand);

            // Registers the model's three menu items with the main window's toolbar for this view.
            // Commands raised through the model are handled in Model_ExecuteCommand.
            AppInfo.ViewMain.SetBindingToolbar(this, (IFMenuCommand)this.Model);
            
            // Binding is deferred to InItLoaded instead of running here. PrjFactory.View calls
            // InitParameters right after construction, so DatasetID is already set by the time
            // binding runs.
            InItLoaded += new InItLoadedHandler(ViewDatasetDetail_InItLoaded);
        }

        /// <summary>
        /// Typed access to Model. The cast holds because InitThis always assigns a ThisModel.
        /// </summary>
        private ThisModel thisModel
        {
            get
            {
                return (ThisModel)this.Model;
            }
        }
        /// <summary>
        /// Expects the adapter ID first and the dataset ID second. With fewer than two arguments
        /// nothing is set and DatasetID stays null.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            if (parameters.Length < 2) return;

            this.thisModel.AdapterID = TypeHelper.c.Str(parameters[0]);
            this.thisModel.DatasetID = TypeHelper.c.Str(parameters[1]);
        }

        private void Model_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Commands are told apart by comparing them with the model's own instances.
            if (cb.Equals(thisModel.cmdPreview))
            {
                PrjActions.ViewPreviewData(thisModel.DatasetID);
            }
            else if (cb.Equals(thisModel.cmdEdit))
            {
                // Only the dataset ID is passed to the settings view. The dialog's result is not
                // examined here; the view refreshes through DataSetChanged when the dataset
                // changes.
                View view = PrjFactory.View(PrjFactory.emView.ViewDatasetSetting, thisModel.DatasetID);
                winWindow winViewDataSet = new winWindow(view, winWindow.emWindowMode.OkCancel);
                winViewDataSet.ShowDialog();
            }
            else if (cb.Equals(thisModel.cmdRemove))
            {
                // The view closes only when RemoveConfig reports success; otherwise it stays open
                // and keeps showing the dataset.
                if (SBDataContext.RemoveConfig(CONFIG_TYPE.Dataset, thisModel.DatasetID, true))
                {
                    this.cViewHandler.CloseView();
                }
            }
        }

        void ViewDatasetDetail_InItLoaded(View view, ViewHandler cViewHandler)
        {
            this.BindData();
        }

        void sbDataContextObserver_DataSetChanged()
        {
            this.BindData();
        }

        /// <summary>
        /// Resets every bound control and empties the column grid, so no values from a previous
        /// bind remain.
        /// </summary>
        private void InitControlsData()
        {
            this.cViewHandler.cABControls.ClearData();
            this.cDataGridColumnSetting.DataTable = null;
        }

        private void BindData()
        {
            // Because controls are cleared first, a dataset that no longer exists leaves the view
            // blank instead of showing stale data. This happens, for example, after a removal
            // triggers DataSetChanged.
            this.InitControlsData();

            if (!SBDataContext.IsContainObject(CONFIG_TYPE.Dataset, thisModel.DatasetID))
                return;

            // The detail table is read only through its first row, so it must hold at least one
            // row once the existence check passes.
            DataTable dt = SBDataContext.GetDatasetDetail(this.thisModel.DatasetID);

            // For example, a DatasetType of Event gives true and enables the severity section; any
            // other type gives false.
            thisModel.IsSeverityGroupShow = TypeHelper.IsSame(DataHelper.Str(dt.Rows[0], "DatasetType"), "Event");
            thisModel.AdapterType = DataHelper.Str(dt.Rows[0], "AdapterTypeID");

            // Chooses the detail tab by adapter type: DBMS selects tab 0, WEB tab 1 and SNMP tab
            // 2. Any other type leaves the current tab unchanged.
            if (thisModel.AdapterType.Equals("DBMS"))
            {
                cTabControl.SelectedIndex = 0;
            }
            else if (thisModel.AdapterType.Equals("WEB"))
            {
                cTabControl.SelectedIndex = 1;
            }
            else if (thisModel.AdapterType.Equals("SNMP"))
            {
                cTabControl.SelectedIndex = 2;
            }

            // Fills the controls from the row, then sets TagNames separately from the tag list
            // stored for this dataset.
            this.cViewHandler.cABControls.BindData(dt.Rows[0]);
            this.cViewHandler.cABControls["TagNames"] = SBDataContext.GetTagListByObject(CONFIG_TYPE.Dataset, thisModel.DatasetID);

            // Runs after the row binding, so the row binding cannot overwrite the dashes. A DBMS
            // dataset whose AdapterItem is INTERNAL shows "-" for both Host and Database.
            if (thisModel.AdapterType.Equals("DBMS"))
            {
                if (DataHelper.Str(dt.Rows[0], "AdapterItem").Equals("INTERNAL"))
                {
                    this.cViewHandler.cABControls["Host"] = "-";
                    this.cViewHandler.cABControls["Database"] = "-";
                }
            }

            // The Name and Value columns are renamed to the localized Column and Alias headers
            // before the grid gets the table. A null or column-less table leaves the grid empty,
            // as InitControlsData set it.
            DataTable dtColmnMap = SBDataContext.GetDatasetDetailColumnMap(this.thisModel.DatasetID);

            if (dtColmnMap != null && dtColmnMap.Columns.Count > 0)
            {
                DataHelper.Alias(dtColmnMap, "Name", Lang.Common_Label_Column);
                DataHelper.Alias(dtColmnMap, "Value", Lang.Common_Label_Alias);

                this.cDataGridColumnSetting.DataTable = dtColmnMap;
            }

            // The severity and status mappings are each optional. A missing SeverityColumn or
            // StatusColumn column skips that block, and a null or empty value table leaves only
            // the column name set. Only the first row of each value table is used.
            if (thisModel.IsSeverityGroupShow)
            {
                if (dt.Columns.Contains("SeverityColumn"))
                {
                    this.cViewHandler["SeverityColumn"] = DataHelper.Str(dt.Rows[0], "SeverityColumn");

                    DataTable dtValue = SBDataContext.GetDatasetDetailSeverityValue(this.thisModel.DatasetID);

                    if (dtValue != null && dtValue.Rows.Count > 0)
                    {
                        this.cViewHandler["Critical"] = DataHelper.Str(dtValue.Rows[0], "Critical");
                        this.cViewHandler["Warning"] = DataHelper.Str(dtValue.Rows[0], "Warning");
                        this.cViewHandler["Normal"] = DataHelper.Str(dtValue.Rows[0], "Normal");
                    }
                }

                if (dt.Columns.Contains("StatusColumn"))
                {
                    this.cViewHandler["StatusColumn"] = DataHelper.Str(dt.Rows[0], "StatusColumn");

                    DataTable dtValue = SBDataContext.GetDatasetDetailStatusValue(this.thisModel.DatasetID);

                    if (dtValue != null && dtValue.Rows.Count > 0)
                    {
                        this.cViewHandler["Open"] = DataHelper.Str(dtValue.Rows[0], "Open");
                        this.cViewHandler["Close"] = DataHelper.Str(dtValue.Rows[0], "Close");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the localized tab title; because it is static, no instance is needed.
        /// </summary>
        public static string GetViewName()
        {
            return Lang.Manager_DatasetDetail_Tab_Title;
        }
    }
}
