/*
 * Lets the user tick rows of an item table supplied by the caller, then returns the ticked rows as
 * ConfigItem objects through the dialog result. InitParameters must run before InItLoaded fires,
 * because the load handler binds itemTable to the grid and sets the column rules: Selected is
 * editable, while Name and Description are read-only. A SelectAll check control writes its state
 * into the Selected column of every row. cmdOK walks the same table to build the result list, and
 * cmdCancel closes with false.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Data;
using com.JALSAVAN.WPF.AppCore.Interface;

using com.JALSAVAN.SB.Biz.BuilderPack;
using com.JALSAVAN.WPF.Infragistics.Controls;

namespace com.JALSAVAN.SB.UI.Manager.Views.BuilderPack
{
    /// <summary>
    /// Interaction logic for ViewBuilderPackSelectItem.xaml
    /// </summary>
    public partial class ViewBuilderPackSelectItem : View
    {
        /// <summary>
        /// Comes from the first parameter. It is null if that parameter is not a DataTable, which
        /// the SelectAll handler checks for.
        /// </summary>
        DataTable itemTable;
        
        public ViewBuilderPackSelectItem()
        {
            InitializeComponent();
            InitThis();
        }

        void InitThis()
        {
            this.InItLoaded += new View.InItLoadedHandler(ViewBuilderPackSelectItem_InItLoaded);
        }

        void ViewBuilderPackSelectItem_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            cViewHandler.cABControls.CheckChanged += new ABControls.CheckChangedHandler(cABControls_CheckChanged);

            // The grid works on the same DataTable object as itemTable, so ticks made in the grid
            // and SelectAll writes to itemTable are both seen when cmdOK reads
            // cDataGrid.DataTable.
            this.cDataGrid.DataTable = this.itemTable;
            this.cDataGrid.Mode = uDataGrid.emMode.Update;
            // The first field layout must hold columns named Selected, Name and Description, since
            // each is looked up by name here.
            this.cDataGrid.FieldLayouts[0].Fields["Selected"].Settings.AllowEdit = true;
            this.cDataGrid.FieldLayouts[0].Fields["Selected"].Settings.CellClickAction = Infragistics.Windows.DataPresenter.CellClickAction.SelectRecord;

            this.cDataGrid.FieldLayouts[0].Fields["Name"].Settings.AllowEdit = false;
            this.cDataGrid.FieldLayouts[0].Fields["Name"].Settings.CellClickAction = Infragistics.Windows.DataPresenter.CellClickAction.SelectCell;

            this.cDataGrid.FieldLayouts[0].Fields["Description"].Settings.AllowEdit = false;
            this.cDataGrid.FieldLayouts[0].Fields["Description"].Settings.CellClickAction = Infragistics.Windows.DataPresenter.CellClickAction.SelectCell;
        }

        public override void InitParameters(params object[] parameters)
        {
            this.itemTable = parameters[0] as DataTable;
        }

        private void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                List<ConfigItem> items = new List<ConfigItem>();

                if (this.cDataGrid.DataTable.Rows.Count > 0)
                {
                    ConfigItem item;
                    foreach (DataRow itemRow in this.cDataGrid.DataTable.Rows)
                    {
                        // Only rows whose Selected value converts to true become ConfigItems. ID,
                        // Name, Description and Version are read as strings, in that constructor
                        // order.
                        if (Convert.ToBoolean(itemRow["Selected"]))
                        {
                            item = new ConfigItem(itemRow["ID"].ToString(), itemRow["Name"].ToString(), itemRow["Description"].ToString(), itemRow["Version"].ToString());
                            items.Add(item);
                        }
                    }
                }

                // OK always returns a list, which is empty when the table has no rows or nothing
                // is ticked.
                this.cViewHandler.DialogResult(true, items);
                return;
            }

            if (cb.Name.Equals("cmdCancel"))
            { this.cViewHandler.DialogResult(false); return; }

            
        }

        private void cABControls_CheckChanged(ABControls abControls, ABControl abControl, string key, bool IsChecked)
        {
            // The check-change event fires for other keys too, and this handler acts only on
            // SelectAll.
            if (key.Equals("SelectAll"))
            {
                if (this.itemTable == null) return;
                foreach (DataRow row in this.itemTable.Rows)
                    row["Selected"] = IsChecked;
            }
            
        }

    }

}
