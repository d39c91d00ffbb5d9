/*
 * Defines a designer data-grid element: SBDataGrid hosts a uDataGrid and exposes an SB_DataGrid
 * object as both its design property and its DataContext. SB_DataGrid builds on DataGridBase. When
 * the element is switched into Design mode, it fills the grid with a small generated table so the
 * layout can be previewed without live data.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.SBBindingSources;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using DataHelper = com.JALSAVAN.WPF.AppCore.Class.DataHelper;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// SB DataGrid
    /// </summary>
    public class SBDataGrid : SBBaseControl
    {
        public uDataGrid cDataGrid;
        SBPortlet cSBPortlet;

        public SB_DataGrid DsnPropertyEx
        {
            get { return DsnProperty as SB_DataGrid; }
        }

        public SBDataGrid()
        {
            this.cDataGrid = new uDataGrid();
            // The grid hides any column named CurrentStoredIndex.
            this.cDataGrid.HideColumnName = "CurrentStoredIndex";
            BasePropertyClone(cDataGrid);

            this.cSBPortlet = new SBPortlet();
            this.DsnProperty = new SB_DataGrid(this, cDataGrid, cSBPortlet);
            this.DataContext = this.DsnProperty;

            // Base binding runs only after DsnProperty and the DataContext have been set.
            BasePropertyBinding(cDataGrid);
        }
    }

    /// <summary>
    /// SB_DataGrid
    /// </summary>
    public class SB_DataGrid : DataGridBase
    {
        uDataGrid cDataGrid;

        public SB_DataGrid(SBBaseControl baseControl, uDataGrid cDataGrid, SBPortlet cSBPortlet)
            : base(baseControl, cDataGrid, cSBPortlet)
        {
            this.cDataGrid = cDataGrid;

            this.ToolName = "DataGrid";

            // Listening to its own PropertyChanged lets a Mode switch load sample data.
            this.PropertyChanged += DsnPropertyEx_PropertyChanged;
        }

        /// <summary>
        /// Switching to Design mode fills the grid with sample data for layout previews.
        /// </summary>
        void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change into Design mode loads the sample; leaving Design mode does not clear
            // it.
            if (e.PropertyName.Equals("Mode") && Mode == DsnElementMode.Design)
            {
                ActSampleDataBinding();
            }
        }

        private void ActSampleDataBinding()
        {
            // SampleData
            DataTable dt = new DataTable();

            dt.Columns.Add(DataHelper.MkColumn("ColumnA", DataHelper.emDataType.Int32, null));
            dt.Columns.Add(DataHelper.MkColumn("ColumnB", DataHelper.emDataType.Int32, null));
            dt.Columns.Add(DataHelper.MkColumn("ColumnC", DataHelper.emDataType.Int32, null));
            
            // The fixed seed gives the same preview each time: three Int32 columns and five rows,
            // each value from 0 to 199 because the upper bound of Next is exclusive.
            var random = new Random(123);
            for (int idx = 0; idx < 5; idx++)
            {
                var row = dt.NewRow();
                row[0] = random.Next(0, 200);
                row[1] = random.Next(0, 200);
                row[2] = random.Next(0, 200);
                dt.Rows.Add(row);
            }

            cDataGrid.DataTable = dt;
        }
    }
}
