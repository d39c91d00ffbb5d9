/*
 * Holds WMI objects as rows and exposes their properties as columns, read by index. Rows are
 * appended with Add. BuildMetaData then derives the column list from the first row and applies a
 * filter. GetData and SortBy both depend on that list, so they are meaningful only after
 * BuildMetaData has run on a non-empty set. GetData turns string arrays, CIM datetimes and 64-bit
 * integers into simpler values.
 */
using System;
using System.Management;
using System.Collections;
using System.Data.SqlClient;


namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// 用來存放 WQLCommand 執行 ExecuteReader 所讀取的資料集合.  
    /// </summary>
    public class WQLResultSet
    {
        /// <summary>
        /// Rows in insertion order until SortBy reorders them; each item is a ManagementBaseObject.
        /// </summary>
        private ArrayList oList;
        private WQLColumnCollection m_Columns;
        /// <summary>
        /// Set to 0 by WQLDataBase; nothing in this class changes it.
        /// </summary>
        public int recordsAffected;

        public WQLResultSet()
        {
            oList = new ArrayList();
            m_Columns = new WQLColumnCollection();
        }

        public void Add(ManagementBaseObject obj)
        {
            oList.Add(obj);
        }

        public int RowCount
        {
            get { return oList.Count; }
        }

        public object GetData(int row_idx, int col_idx)
        {
            object colValue = null;
            try
            {
                // Looks up the column by index and reads that property by name from the row. Any
                // failure, such as an out-of-range index or a property the row lacks, yields null.
                colValue = ((ManagementBaseObject)oList[row_idx])[m_Columns[col_idx].Name];
            }
            catch
            {
                return null;
            }

            if (colValue is string[])
            {
                string[] ss = (string[])colValue;
                string retVal = "";
                // Every element is followed by a semicolon, so {"a","b"} gives "a;b;" and an empty
                // array gives "".
                for (int i = 0; i < ss.Length; i++) retVal += ss[i] + ";";
                return retVal;
            }

            if (m_Columns[col_idx].WmiType == CimType.DateTime && colValue != null)
            {
                // If parsing yields null, the raw value falls through to the checks below.
                WMIDateTime dt = WMIDateTime.Parse(colValue.ToString());
                if (dt != null) return string.Format("{0:yyyy/MM/dd HH:mm:ss}",dt.DateTime);
               
            }

            // Columns typed as 64-bit integers have their values converted to exactly that type;
            // null stays null.
            if (m_Columns[col_idx].Type == typeof(UInt64))
            {
                if (colValue != null)
                {
                    return Convert.ToUInt64(colValue);
                }
            }
            else if (m_Columns[col_idx].Type == typeof(Int64))
            {
                if (colValue != null)
                    return Convert.ToInt64(colValue);
            }
            return colValue;

        }

        /// <summary>
        /// The column must exist in m_Columns, because its type decides how the comparer compares.
        /// ArrayList.Sort is not stable, so rows with equal keys may change order.
        /// </summary>
        internal void SortBy(string prop, bool is_asc)
        {
            ManagementObjectComparer comp = new ManagementObjectComparer(prop, is_asc, m_Columns[prop].Type);
            oList.Sort(comp);
        }

        internal void SortBy(string prop)
        {
            ManagementObjectComparer comp = new ManagementObjectComparer(prop, true, m_Columns[prop].Type);
            oList.Sort(comp);
        }

        internal WQLColumnCollection Columns
        {
            get { return m_Columns; }
        }

        internal ManagementBaseObject this[int idx]
        {
            get { return (ManagementBaseObject)oList[idx]; }
        }

        /// <summary>
        /// 產生 迴圈讀取 Data 所需要的 MetaData 
        /// </summary>
        /// <returns></returns>
        internal bool BuildMetaData(string s_cols)
        {
            // With no rows, the old column list is kept and false is returned.
            if (oList.Count <= 0) return false;
            m_Columns = new WQLColumnCollection();

            string filter = s_cols.Trim();
            // All columns come from the first row, system properties first and then ordinary ones.
            // Other rows are read through these names.
            ManagementBaseObject row = (ManagementBaseObject)oList[0];
           
            // 由第一筆的資料來建立 WQLColumn
            AddColumns(row.SystemProperties.GetEnumerator());
            AddColumns(row.Properties.GetEnumerator());
            // 重點！！ 將 Column 過濾以避免 Select * Form xxx 將所有欄位都打開.
            m_Columns.SetFilter(filter);
            return true;
        }

        /// <summary>
        /// AddColumns 新增column 
        /// </summary>
        /// <param name="oEnum">WMI.net Enumerator</param>
        private void AddColumns(PropertyDataCollection.PropertyDataEnumerator oEnum)
        {

            while (oEnum.MoveNext())
            {
                System.Management.PropertyData prop = oEnum.Current;
                m_Columns.Add(new WQLColumn(prop));
            }
        }
    }
}
