/*
 * Mirrors a DataTable as an observable collection with one DynamicClass item per row, so bound
 * views follow rows that are added, deleted or cleared. The constructor attaches the table's
 * events before copying the existing rows. Each item keeps its row's hash code as its id, which is
 * how a later delete finds it. Column values are copied only when a row is added; other row
 * actions leave the collection unchanged.
 */
using Infragistics.Windows.DataPresenter;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    public class ObservableDatatable : ObservableCollection<DynamicClass>,IDisposable
    {
        DataTable dtSource;

        public ObservableDatatable(DataTable dt){
            dt.RowChanged += new DataRowChangeEventHandler(dt_RowChanged);
            dt.RowDeleted += new DataRowChangeEventHandler(dt_RowChanged);
            dt.TableCleared += new DataTableClearEventHandler(dt_TableCleared);
            dtSource = dt;
            foreach (DataRow dr in dt.Rows)
            {
                AddNewRow(dr);                
            }
        }

        public void Dispose()
        {
            this.Clear();
        }

        void dt_TableCleared(object sender, DataTableClearEventArgs e)
        {
            this.Clear();
        }
        void dt_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                AddNewRow(e.Row);
            }
            else if (e.Action == DataRowAction.Delete)
            {
                // SingleOrDefault throws if two items share the id; if none matches, item is null
                // and Remove drops nothing.
                var item = this.Where(p => p.id.Equals(e.Row.GetHashCode())).SingleOrDefault();
                this.Remove(item);
            }
        }

        void AddNewRow(DataRow dr)
        {  
            var item = new DynamicClass();
            // The delete branch of dt_RowChanged looks up items by this same value.
            item.id = dr.GetHashCode();
            foreach (DataColumn dc in dtSource.Columns)
            {
                // Values are keyed by column name, using the source table's columns.
                item.property[dc.ColumnName] = dr[dc];                
            }
            this.Add(item);            
        }
    }    
}
