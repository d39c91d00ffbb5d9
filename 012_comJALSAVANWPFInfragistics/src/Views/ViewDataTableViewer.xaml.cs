/*
 * Shows a DataTable in the grid control cDataGrid. InitParameters takes a title, the table and an
 * optional config key. DataTable and ViewOrientation have no fields of their own and forward to
 * the grid.
 */
using System.Data;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.Infragistics.Views
{
    /// <summary>
    /// Interaction logic for ViewDataTableViewer.xaml
    /// </summary>
    public partial class ViewDataTableViewer : View
    {
        #region Constructors

        public ViewDataTableViewer()
        {
            InitializeComponent();
            InitThis();
        }

        #endregion

        #region Initialization

        private void InitThis()
        {
            InItLoaded += new InItLoadedHandler(ViewPreviewData_InItLoaded);
            // XAML bindings resolve against this view's own properties.
            this.DataContext = this;            
        }

        void ViewPreviewData_InItLoaded(View view, ViewHandler cViewHandler)
        {
        }

        #endregion

        #region View

        public override void InitParameters(params object[] parameters)
        {
            Title = TypeHelper.c.Str(parameters[0],"");
            // At least two parameters are needed. A second parameter that is not a DataTable
            // becomes null.
            DataTable = parameters[1] as DataTable;
            if (parameters.Length > 2)
            {
                // This throws if the third parameter is null.
                ConfigKey = parameters[2].ToString();
            }
        }

        #endregion

        #region Properties

        public DataTable DataTable
        {
            // cDataGrid comes from the XAML, so this works only after InitializeComponent.
            get { return cDataGrid.DataTable; }
            set { cDataGrid.DataTable = value; }
        }

        public Orientation ViewOrientation
        {
            get { return cDataGrid.ViewOrientation; }
            set { cDataGrid.ViewOrientation = value; }
        }

        #endregion   
    }
}
