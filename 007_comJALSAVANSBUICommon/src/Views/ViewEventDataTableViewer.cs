/*
 * Shows a data table in a view that hosts an SBEventDataGrid. The caller passes a title, the table
 * and, optionally, a dataset ID to InitParameters. With an ID, the dataset's configured actions
 * are turned into event actions on the grid. The grid's portlet toolbar is then hidden and its
 * event style is set from the table and key. Cell double-click handling is wired once InItLoaded
 * fires and runs the grid's RowDoubleClick action.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.SB.Common;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz.Config;
using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Common.Class_SB;
using im = com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;


namespace com.JALSAVAN.SB.UI.Common.Views
{
	public partial class ViewEventDataTableViewer : View
	{
        private SBEventDataGrid cSBEventDataGrid;

		public ViewEventDataTableViewer()
		{
			this.InitializeComponent();
			InitThis();
		}

        /// <summary>
        /// This must run after InitializeComponent, because it puts the grid into PART_Grid, which
        /// that call creates.
        /// </summary>
        private void InitThis()
        {
            
            this.InItLoaded += this.ViewEventDataTableViewer_InItLoaded;
            this.DataContext = this;

            cSBEventDataGrid = new SBEventDataGrid();
            PART_Grid.Content = cSBEventDataGrid;
            
        }
        
        /// <summary>
        /// The handler is subscribed only once the view reports it has loaded, and it reaches
        /// through the element to its inner uDataGrid.
        /// </summary>
        void ViewEventDataTableViewer_InItLoaded(View view, ViewHandler cViewHandler)
        {
            uDataGrid cDataGrid = cSBEventDataGrid.cEventDataGrid.PART_DataGrid;
            cDataGrid.CellDoubleClick += new uDataGrid.CellDoubleClickHandler(dg_CellDoubleClick);
        }

        /// <summary>
        /// At least two entries are expected: [0] the title and [1] the table. Fewer throws at
        /// parameters[1]. A second entry that is not a DataTable gives a null table.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            // Update Title
            this.Title = TypeHelper.Str(parameters[0], "");
            // Update Data
            this.DataTable = parameters[1] as System.Data.DataTable;

            // A third entry serves as both ConfigKey and the dataset ID; a null third entry throws
            // at ToString.
            if (parameters.Length > 2)
            {
                this.ConfigKey = parameters[2].ToString();
                #region Dataset ActionInitTrigger, LogoffTrigger
                {
                    string datasetID = parameters[2].ToString();

                    IConfigItem cConfigItem = SBDataContext.GetConfig(CONFIG_TYPE.Dataset, datasetID);
                    Collection<SBAction> cSBActions = new Collection<SBAction>();
                    PropertyCollection Actions = (SBDataHelper.GetProperty(cConfigItem, "Actions") as PropertyCollection);
                    // When the dataset has no Actions collection, the loop is skipped and the grid
                    // still gets an empty action list below.
                    if (Actions != null)
                    {

                        foreach (KeyValuePair<string, object> kvp in Actions)
                        {
                            // Each entry's value must be a PropertyItem.Property whose Value holds
                            // the action settings that the SBAction is built from.
                            PropertyCollection ActionSettings = (kvp.Value as PropertyItem.Property).Value as PropertyCollection;
                            SBAction cSBAction = SBViewHelper.GetInstaceByPropertyCollection(typeof(SBAction), ActionSettings) as SBAction;

                            // Only add event action
                            string action = SBActionHelper.GetDatasetActionEvent(cSBEventDataGrid.cEventDataGrid);

                            // The trigger depends only on the grid, so it is the same for every
                            // entry; when it is null, every action is skipped and the list stays
                            // empty.
                            if (action == null)
                                continue;

                            // The dictionary key becomes the action's key, and each kept action is
                            // marked as an enabled dataset action with the grid's trigger.
                            cSBAction.Key = kvp.Key;
                            cSBAction.Trigger = action;
                            cSBAction.IsDatasetAction = true;
                            cSBAction.IsUse = true;

                            cSBActions.Add(cSBAction);
                        }
                    }

                    // A new SBPropertyAction replaces any earlier one, so a later call with a
                    // dataset ID drops the previous actions.
                    cSBEventDataGrid.DsnPropertyEx.Action = new SBPropertyAction();
                    cSBEventDataGrid.DsnPropertyEx.Action.Actions = cSBActions;

                }
                #endregion Dataset ActionInitTrigger, LogoffTrigger
            }

            // Hidden Portlet toolbar value
            cSBEventDataGrid.DsnPropertyEx.PortletVisible = false;
            // This runs after the table and ConfigKey are set; without a third entry, ConfigKey
            // keeps its earlier value.
            cSBEventDataGrid.DsnPropertyEx.SetEventDataStyle(this.DataTable, this.ConfigKey);
            
        }
        
        /// <summary>
        /// Events that bubbled up from other elements are ignored. The grid's RowDoubleClick action
        /// then runs, and the event is marked handled so it goes no further.
        /// </summary>
        void dg_CellDoubleClick(object sender, uDataGrid.CellDoubleClickRoutedEventArgs e)
        {

            if (!(e.Source.Equals(sender)))
                return;
            SBActionHelper.ActAction(sender, "RowDoubleClick");
            e.Handled = true;
        }

        /// <summary>
        /// Reads and writes go straight to the inner grid, so the view holds no table of its own.
        /// </summary>
        public System.Data.DataTable DataTable
        {
            get
            {
                return cSBEventDataGrid.cEventDataGrid.PART_DataGrid.DataTable;
            }
            set
            {
                cSBEventDataGrid.cEventDataGrid.PART_DataGrid.DataTable = value;
            }
        }

        public Orientation ViewOrientation
        {
            get { return cSBEventDataGrid.cEventDataGrid.PART_DataGrid.ViewOrientation; }
            set { cSBEventDataGrid.cEventDataGrid.PART_DataGrid.ViewOrientation = value; }
        }
	}
}
