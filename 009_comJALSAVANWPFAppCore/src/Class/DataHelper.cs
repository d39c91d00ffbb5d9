/*
 * Builds and manipulates ADO.NET DataTable objects for the rest of the application. It creates
 * typed columns, copies and filters tables, reorders or trims columns, forces row states, reads
 * typed values from rows through TypeHelper, and exports a table to a visible Excel workbook
 * through late-bound COM calls. It also generates a parameterised INSERT statement from a table's
 * columns and turns SQL Server column metadata rows into a lookup table. The nested Group class
 * runs a small group-by language: GetFieldInfoList parses the spec, GetTable builds the distinct
 * key rows, and FillComputeValue fills each aggregate from the source table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Collections;
using System.Reflection;
using com.JALSAVAN.WPF.AppCore.Converters;
namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// 1. 컬럼 만들기
    ///     MkColumn
    /// </summary>
    public static class DataHelper
    {
        /// <summary>
        /// Logical column types accepted by MkColumn; GetDataType maps each one to a CLR type, and
        /// Single and Float both map to float.
        /// </summary>
        public enum emDataType
        {
            String,
            Decimal,
            Int32,
            Single,
            Boolean,
            Float,
            DateTime,
        }

        ///<summary>
        ///    column를 만든다 
        ///    MkColumn
        ///</summary>
        public static DataColumn MkColumn(string columnName, emDataType eDataType = emDataType.String, object defaultValue = null, int lenth = int.MinValue)
        {
            // Returns a writable, non-unique column. A null defaultValue leaves the DataColumn
            // default in place, and lenth equal to int.MinValue means no length was given.
            DataColumn column = new DataColumn();

            column.DataType = GetDataType(eDataType);
            column.ColumnName = columnName;
            column.ReadOnly = false;
            column.Unique = false;

            //    숫자타입일 경우에 뻥튀기 주의 해야 함, 최대값을 확인해 봐야 함...
            if (defaultValue != null)    //    숫자타입일 경우에 0권장  , string값은 "" 권장    ex) Money(0), Float(0) / Date(""), Str("") 
            {
                column.DefaultValue = defaultValue;
            }

            // Example: MkColumn("Name", emDataType.String, "", 50) gives a string column with
            // MaxLength 50 and ExtendedProperties["Size"] = 50. For a non-string type, only "Size"
            // is recorded, because MaxLength applies to string columns only.
            if (lenth != int.MinValue)    //    텍스트 길이 기본값 
            {
                if (column.DataType == typeof(string))
                {
                    column.MaxLength = lenth;
                }

                // The Contains check avoids the duplicate-key exception from Hashtable.Add on the
                // column's extended properties.
                if (column.ExtendedProperties.Contains("Size") == false)
                {
                    column.ExtendedProperties.Add("Size", lenth);
                }
            }

            return column;
        }
        ///<summary>
        ///    ID 컬럼만들기 
        ///    MkColumnID
        ///</summary>
        public static DataColumn MkColumnID(string columnName = "ID")
        {
            // Builds an Int32 key column that the DataTable numbers by itself. The seed keeps the
            // DataColumn default of 0 and each new row adds 1; Unique makes a repeated value throw
            // on insert.
            DataColumn column = new DataColumn();

            column.DataType = GetDataType(emDataType.Int32);
            column.ColumnName = columnName;
            column.ReadOnly = false;
            column.Unique = true;
            column.AutoIncrement = true;
            column.AutoIncrementStep = 1;

            return column;
        }
        ///<summary>
        ///    Dr[column name] 값이 존재하는지 확인 한다 . 
        ///    HasColumn
        ///</summary>
        public static bool HasColumn(this DataRow dr, string columnName)
        {
            // Reading through the indexer is used as the test: a missing column name throws, and
            // any exception is turned into false. A null row also gives false, and so does a
            // deleted row, whose current values cannot be read even when the column exists.
            try
            {
                object columnValue = dr[columnName];
                return true;
            }
            catch { return false; }
        }
        public static bool HasColumn(this DataRow dr, int columnIndex)
        {
            try
            {
                // Same test by position: an index outside the column range throws, and the method
                // returns false.
                object columnValue = dr[columnIndex];
                return true;
            }
            catch { return false; }
        }
        # region DataHelper.GetQueryOfInsert(dt,tableName)

        public static string GetQueryOfInsert( DataTable dt , string tableName )
        {
            /***************************************/
            //// SETTING DATAREADER FROM TABEL COLUMN 
            /***************************************/
            List<string> lstColumns = new List<string>();

            // Columns for which TypeHelper.ContainsSource(name, "ID") returns true are left out of
            // the statement.
            foreach (DataColumn dataColumn in dt.Columns)
            {
                if (TypeHelper.ContainsSource(dataColumn.ColumnName, "ID") == false)
                {
                    lstColumns.Add(dataColumn.ColumnName);
                }
            }

            /***************************************/
            //// COMPOSE COLUMNS 
            /***************************************/
            string columnstr = null;
            string dataReaderstr = null;
            // The column list and the values list grow in step, each joined with "," through
            // JoinDiv. Example: for columns Name and 등록일자, the column list gets Name then 등록일자,
            // and the values list gets "@Name" then "GETDATE()".
            foreach (string columnName in lstColumns)
            {
                columnstr = TypeHelper.JoinDiv(columnstr, columnName, ",");
                                
                // The two date columns take the server clock through GETDATE() instead of a
                // parameter, so callers supply no value for them.
                if (columnName.Equals("등록일자") || columnName.Equals("수정일자"))
                {
                    dataReaderstr = TypeHelper.JoinDiv(dataReaderstr, "GETDATE()", ",");
                }
                else
                {
                    dataReaderstr = TypeHelper.JoinDiv(dataReaderstr, "@" + columnName, ",");
                }

            }

            /***************************************/
            //// QUERY
            /***************************************/
            return TypeHelper.JoinSeq("INSERT INTO ", tableName, "(", columnstr, ")", " VALUES(", dataReaderstr, ")");
        }
        #endregion


        /// <summary>
        /// Type 변환,( DataHelper에서만 사용)
        /// </summary>
        /// <param name="eDataType"></param>
        /// <returns></returns>
        private static Type GetDataType(emDataType eDataType)
        {
            // Maps the enum to a CLR type; a value not listed here returns null.
            if (eDataType == emDataType.String) return typeof(string);
            if (eDataType == emDataType.Int32) return typeof(int);
            if (eDataType == emDataType.Decimal) return typeof(decimal);
            if (eDataType == emDataType.Single) return typeof(float);
            if (eDataType == emDataType.Boolean) return typeof(bool);
            if (eDataType == emDataType.Float) return typeof(float);
            if (eDataType == emDataType.DateTime) return typeof(DateTime);
            return null;

        }
        /// <summary>
        /// Linear search of the collection by Ordinal; returns null when no column has that
        /// ordinal.
        /// </summary>
        private static DataColumn GetDataColumnByOrdinal(DataColumnCollection dataColumnCollection, int index)
        {
            foreach (DataColumn column in dataColumnCollection)
            {
                if (column.Ordinal == index) return column;
            }
            return null;
        }

        /// <summary>
        /// DataRowCollection.Find matches the key values against the table's primary key columns in
        /// order, and throws when the table has no primary key. A null table returns null.
        /// </summary>
        public static DataRow Find(this DataTable dt, params string[] key)
        {
            if (dt == null) return null;
            return dt.Rows.Find(key);
        }
        /// <summary>
        /// Returns only the first row that matches the filter in the given sort order, or null when
        /// nothing matches or dt is null.
        /// </summary>
        public static DataRow SelectRow(this DataTable dt, string filter, string sort = null)
        {
            if (dt == null) return null;
            DataRow[] arDr = dt.Select(filter, sort);
            if (arDr.Length < 1) return null;
            return arDr[0];

        }
        /// <summary>
        /// Replaces whatever tarGetdt referred to with a schema copy of ori_dt, then imports every
        /// row. ImportRow keeps each row's RowState and its original and current values. A null
        /// source leaves the target unchanged.
        /// </summary>
        public static void CloneDT(ref DataTable tarGetdt, DataTable ori_dt)
        {
            if (ori_dt == null) return;

            tarGetdt = ori_dt.Clone();

            foreach (DataRow dr in ori_dt.Rows)
            {
                tarGetdt.ImportRow(dr);
            }

        }
        public static DataTable CloneDT(DataTable dt)
        {
            // The ref overload overwrites this first clone with its own fresh clone, so the
            // returned table is the schema copy made there, filled with the imported rows.
            DataTable dtreturn = dt.Clone();

            CloneDT(ref dtreturn,dt);
                      
            return dtreturn;

        }

        public static DataTable CloneSelectRows(this DataTable dt, string filter, string sort = "")
        {
            if (dt == null) return null;
            // The empty-result branch exists because CopyToDataTable throws when it is given no
            // rows. A schema clone keeps the columns in that case.
            DataRow[] arDr = dt.Select(filter, sort);
            DataTable dtreturn;
            if (arDr.Count() < 1)
            {
                dtreturn = dt.Clone();
            }
            else
            {
                dtreturn = arDr.CopyToDataTable();
            }
            // Both branches produce a new, unnamed table, so the source name is copied onto it.
            dtreturn.TableName = dt.TableName;
            return dtreturn;

        }
        /// <summary>
        /// 컬럼의 순차대로 정리하고 Add()할 수 없는 컬럼은 제거 한다.(자동변환)
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="fileds"></param>
        /// <returns></returns>
        public static DataTable SetColumns(this DataTable dt, params string[] fileds)
        {
            // Each listed name is trimmed and moved to position i in turn; afterwards every column
            // past the last listed position is removed from the end. Example: with columns
            // A,B,C,D, SetColumns("C","A") gives C,A,B,D and then removes D and B, leaving C,A. An
            // unknown name makes Columns[...] return null, and SetOrdinal then throws.
            int i = 0;
            foreach (string filed in fileds)
            {
                dt.Columns[filed.Trim()].SetOrdinal(i++);
            }

            for (int itemp = dt.Columns.Count - 1; itemp >= i; itemp--)
            {
                dt.Columns.RemoveAt(itemp);
            }

            return dt;
        }
        public static void ImportDataRows(DataTable dt, DataRow[] arDr)
        {
            // Each row is copied into dt with its RowState; the rows in arDr stay in their own
            // table.
            foreach (DataRow childDr in arDr)
            {
                dt.ImportRow(childDr);
            }
        }
        public static IEnumerable<DataColumn> GetDataColumnsByOrdinal(DataTable dt, string stopColumnName = null)
        {
            List<DataColumn> aSetDataColumns = new List<DataColumn>();

            // Collects the columns in ordinal order and stops before the column named
            // stopColumnName, which is itself left out. With a null or empty stop name, all
            // columns are returned.
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                DataColumn dc = GetDataColumnByOrdinal(dt.Columns, i);
                if (TypeHelper.IsNullEmpty(stopColumnName) == false)
                {
                    if (TypeHelper.IsSame(dc.ColumnName, stopColumnName))
                    {
                        break;
                    }
                }
                aSetDataColumns.Add(dc);
            }
            return aSetDataColumns;
        }

        public static DataTable GetTable(this DataSet ds, string findTableName)
        {
            if (ds.Tables.Contains(findTableName)) return ds.Tables[findTableName];
            return null;
        }


        public static int GetRowID(DataTable dt, int rowIndex)
        {
            // Returns 0 when the table has no ID column or rowIndex is outside 0..Rows.Count-1.
            // Otherwise the value is converted through TypeHelper.
            if (dt.Columns.Contains("ID") == false || rowIndex < 0 || rowIndex > dt.Rows.Count - 1) return 0;
            return TypeHelper.c.Int(dt.Rows[rowIndex], "ID");
        }

        public static int GetRowID(DataRow dr)
        {
            return DataHelper.Int(dr, "ID");
        }

        public static void SetRowState(DataRow dataRow, DataRowState dataRowState)
        {
            // Each target state uses its own DataRow call, and the call is made only when the row
            // is not already in that state. SetAdded and SetModified throw unless the row is
            // Unchanged. AcceptChanges on a Deleted row removes it from the table, and Delete on
            // an Added row removes it at once.
            if (dataRowState == DataRowState.Added && dataRow.RowState != dataRowState)
            {
                dataRow.SetAdded();
            }
            else if (dataRowState == DataRowState.Modified && dataRow.RowState != dataRowState)
            {
                dataRow.SetModified();
            }
            else if (dataRowState == DataRowState.Unchanged && dataRow.RowState != dataRowState)
            {
                dataRow.AcceptChanges();
            }
            else if (dataRowState == DataRowState.Deleted && dataRow.RowState != dataRowState)
            {
                dataRow.Delete();     // RowState 순서 오류 때문에 DateRowState를 통재로 한번에 바꾸지 않고, 각각 처리하게 변경... 07.12.12 
            }
        }
        public static void SetRowState(this DataTable dt, DataRowState dataRowState)
        {
            // Loops over an array copy of the rows, because AcceptChanges or Delete can remove
            // rows from dt.Rows, and that would break an enumeration of the live collection.
            foreach (DataRow dr in dt.Rows.Cast<DataRow>().ToArray())
            {
                DataHelper.SetRowState(dr, dataRowState);
            }

        }

        /// <summary>
        /// The numeric values equal the xtype codes that MkColumnInfoHT compares against, so a code
        /// can be matched to a member directly.
        /// </summary>
        public enum emSqlDbType
        {
            NVarchar = 231,
            Numeric = 108,
            NText = 99,
            Int = 56,
        }
        public static System.Collections.Hashtable MkColumnInfoHT(DataTable infoDT)
        {
            System.Collections.Hashtable ht = new System.Collections.Hashtable();

            // Reading stops at the first metadata row whose name is "ID"; later rows are not read.
            // Each remaining column name maps to a structCoumnInfo, and Hashtable.Add throws if a
            // name repeats.
            foreach (DataRow dr in infoDT.Rows)
            {
                string name = DataHelper.Str(dr, "name");
                if (name == "ID") break;

                int xtype = Int(dr, "xtype", 0);
                structCoumnInfo ci = new structCoumnInfo();

                // For NVarchar, the length value is halved, since each nvarchar character takes
                // two bytes. Example: length 100 gives Size 50.
                if (xtype == 231)  //SQL TYpe
                {
                    ci.DbType   = emSqlDbType.NVarchar;
                    ci.Size     = Int(dr, "length");
                    ci.Size     = ci.Size / 2;
                }
                else if (xtype == 108)
                {
                    ci.DbType   = emSqlDbType.Numeric;
                    // Numeric keeps its precision in Size and its scale in Digit.
                    ci.Size     = Int(dr, "xprec");
                    ci.Digit    = Int(dr, "xscale");
                }

                else if (xtype == 56)
                {
                    ci.DbType   = emSqlDbType.Int;
                    ci.Size     = Int(dr, "length");
                }
                else if (xtype == 99)
                {
                    ci.DbType   = emSqlDbType.NText;
                    ci.Size     = 0;
                }
                else
                {
                    // An unrecognised xtype only shows a developer message. The entry is still
                    // added, with DbType left at the struct default of 0 and Size 0.
                    WindowsHelper.MsgBox개발참조("새로운 형식발견");
                }

                ht.Add(name, ci);
            }
            return ht;
        }
        /// <summary>
        /// Per-column metadata stored in the hashtable from MkColumnInfoHT. Size means characters,
        /// precision or length, depending on DbType.
        /// </summary>
        public struct structCoumnInfo
        {
            public int Size;
            public int Digit;   //소수점 이하 
            public emSqlDbType DbType;
            public bool bZero; // 0 자동으로 채우기   --하드코딩 디버깅 쉽지 않음
        }

        public static void SetColumnsOrdinal(this DataTable dt, params string[] columnNames)
        {
            // Moves the named columns to the front in the given order; unlike SetColumns, it
            // removes no columns and does not trim names.
            int i = 0;
            foreach (string columnName in columnNames)
            {
                dt.Columns[columnName].SetOrdinal(i++);
            }
        }

        public static object Compute(this DataTable dt, string expression, string filter = "")
        {
            // Any evaluation error, such as an unknown column or an aggregate over a non-numeric
            // column, shows a message box and returns null instead of throwing.
            try
            {
                return (dt.Compute(expression, filter));
            }
            catch
            {
                WindowsHelper.MsgBox("데이터 컬럼 값을 계산 할 수 없습니다.", "계산 할 수 없는 값이 포함되었거나 숫자열로 지정 되었는지 확인하세요");
                return null;
            }
        }
        public static bool ExportToExcel( DataTable dt, bool captions )
        {
            bool bRes;
            object objExcel, objWorkSheet, objWorkBooks, objWorkBook;
            object objWSheets;
            object cellRange;

            try
            {
                // Column letters come from 'A' + n, so colword[0] is "A" and colword[25] is "Z".
                // Scanning stops at the first column named ID, so that column and every column
                // after it are neither named nor exported.
                string[] colnames = new string[dt.Columns.Count];
                string[] colword = new string[dt.Columns.Count];

                int index = 0;
                int n = 0;

                n = 0;

                while (n < dt.Columns.Count)
                {
                    if (dt.Columns[n].ColumnName == "ID") break;

                    colnames[n] = dt.Columns[n].ColumnName;

                    index = n + 65;

                    colword[n] = Convert.ToString((char)index);
                    n++;
                }

                // Excel is reached through its ProgID and reflection, so no interop assembly is
                // referenced. If Excel is not registered, the steps that follow throw and the
                // method returns false.
                Type objClassType = Type.GetTypeFromProgID("Excel.Application");
                //создаем Excel.Application
                objExcel = Activator.CreateInstance(objClassType);


                //создаем новую рабочую книгу
                objWorkBooks = objExcel.GetType().InvokeMember("Workbooks",
                                    System.Reflection.BindingFlags.GetProperty, null, objExcel, null);
                objWorkBook = objWorkBooks.GetType().InvokeMember("Add",
                                    System.Reflection.BindingFlags.InvokeMethod, null, objWorkBooks, null);

                //активизируем 1-ый лист
                objWSheets = objWorkBook.GetType().InvokeMember("Worksheets",
                System.Reflection.BindingFlags.GetProperty, null, objWorkBook, null);
                // The Worksheets collection is 1-based, so Item 1 is the first sheet of the new
                // workbook.
                objWorkSheet = objWSheets.GetType().InvokeMember("Item",
                System.Reflection.BindingFlags.GetProperty, null, objWSheets, new object[] { 1 });

                if (captions == true)
                {
                    n = 0;
                    

                    while (n < dt.Columns.Count)
                    {
                        if (dt.Columns[n].ColumnName == "ID") break;

                        string str = null;
                        // Past Z, two letters are built from the index. Example: n = 26 gives
                        // colword[0]+colword[0] = "AA", and n = 27 gives colword[0]+colword[1] =
                        // "AB".
                        if (n > 25) // Вторая версия обработки чтобы писал буквы свыше Z - заглушка до порядка АА
                        {
                            str = colword[n / 26 - 1];
                            str += colword[n % 26];
                        }
                        else str = colword[n];
                        //добавляем значения в ячейку
                        cellRange = objWorkSheet.GetType().InvokeMember("Range",
                        System.Reflection.BindingFlags.GetProperty, null, objWorkSheet,
                        new object[] {str+"1",System.Reflection.Missing.Value});
                        cellRange.GetType().InvokeMember("Value",
                        System.Reflection.BindingFlags.SetProperty, null, cellRange, new object[] { colnames[n] });
                        n++;
                    }
                }


                index = 0;
                // Headers fill row 1, so table row index goes to sheet row index+2. Each cell is
                // set one Range call at a time and holds the value's ToString text.
                while (index < dt.Rows.Count)
                {
                    n = 0;


                    while (n < dt.Columns.Count)
                    {
                        if (dt.Columns[n].ColumnName == "ID") break;

                        string str = null;
                        if (n > 25) // Вторая версия обработки чтобы писал буквы свыше Z - заглушка до порядка АА
                        {
                            str = colword[n / 26 - 1];
                            str += colword[n % 26];
                        }
                        else
                            str = colword[n];

                        cellRange = objWorkSheet.GetType().InvokeMember("Range",
                        System.Reflection.BindingFlags.GetProperty, null, objWorkSheet,
                        new object[] {str+ Convert.ToString(index+2),
                                                            System.Reflection.Missing.Value});
                        cellRange.GetType().InvokeMember("Value",
                        System.Reflection.BindingFlags.SetProperty, null, cellRange, new object[] { dt.Rows[index][n].ToString() });
                        n++;

                    }
                    index++;
                }



                // Leaves the workbook open and visible under the user's control; nothing is saved
                // or closed here.
                objExcel.GetType().InvokeMember("Visible",
                                  System.Reflection.BindingFlags.SetProperty, null, objExcel, new object[] { true });

                objExcel.GetType().InvokeMember("UserControl",
                                  System.Reflection.BindingFlags.SetProperty, null, objExcel, new object[] { true });

                bRes = true;
            }
            catch
            {
                bRes = false;
            }

            // Clearing the locals only drops the references held by this method.
            objExcel = null;
            objWorkBooks = null;
            objWorkBook = null;
            objWSheets = null;
            objWorkSheet = null;
            cellRange = null;

            return bRes;
        }

        /// <summary>
        /// Alias
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="columnName"></param>
        /// <param name="alias"></param>
        public static void Alias(this DataTable dt, string columnName, string alias)
        {
            // Only the column Caption changes; ColumnName and any expression that refers to it
            // stay as they were. A null table is ignored.
            if (dt != null)
                dt.Columns[columnName].Alias( alias );
        }
        public static void Alias(this DataColumn column, string alias)
        {
            column.Caption = alias;
        }
        # region About Linq
        public static IEnumerable<TSource> Distinct<TSource>(IEnumerable<TSource> source)
        {
            return Enumerable.Distinct(source);
        }

        public static DataTable DistinctToTable(this DataTable dt, params string[] columnNames)
        {
            // DefaultView.ToTable with distinct = true returns one row for each distinct
            // combination of the listed columns, and only those columns; the view's current filter
            // and sort apply.
            return dt.DefaultView.ToTable(true, columnNames);
        }


        public static DataTable DistinctToTableWithCount(this DataTable dt, string columnName, string countColumnName)
        {
            // Groups on the column's value read as string; Field<string> throws if the column
            // holds another type. The result has one row for each distinct value and the number of
            // rows that share it.
            var query = from row in dt.AsEnumerable()
                        group row by row.Field<string>(columnName) into grp // 키인 리스트를 그룹핑하여 카운팅한다.
                        select new
                        {
                            Key = grp.Key
                            , Count = grp.Count()  //  카운팅
                        };

            DataTable dtResult = new DataTable();
            dtResult.Columns.Add(MkColumn(columnName));
            dtResult.Columns.Add(MkColumn(countColumnName, DataHelper.emDataType.Int32));

            foreach (var response in query)
            {
                DataRow dr_Response = dtResult.NewRow();

                dr_Response[0] = response.Key; // Key   
                dr_Response[1] = response.Count; //컬럼 셋팅                   
                dtResult.Rows.Add(dr_Response);     // 한줄 넣어라
            }
            return dtResult;
        }

        public static IEnumerable<string> GetColumns(this DataTable dt)
        {
            // Returns the column names in the current ordinal order.
            List<string> vectorResult = new List<string>();
            foreach (DataColumn dc in dt.Columns)
            {
                vectorResult.Add(dc.ColumnName);
            }
            return vectorResult;
        }
        public static IEnumerable<string> GetColumnValues(this DataTable dt, string columnName)
        {
            List<string> vectorResult = new List<string>();
            // Each value passes through DataHelper.Str, so it follows TypeHelper's string
            // conversion for that row.
            foreach (DataRow dr in dt.Rows)
            {
                vectorResult.Add(DataHelper.Str(dr, columnName));
            }
            return vectorResult;
        }
        # endregion

        # region DataRow Converter
        public static int ID(this DataRow dr)
        {
            // A null row gives 0. A deleted row throws when its current values are read, so its ID
            // is taken from the Original version instead.
            if (dr == null) return 0;
            if ( dr.RowState == DataRowState.Deleted)
            {
                return TypeHelper.c.Int(dr["ID", DataRowVersion.Original]);
            }
            else
            {
                return DataHelper.Int(dr, "ID");
            }
        }
		public static string Str(this DataRow dr, string columnName)
		{
			return TypeHelper.c.Str(dr, columnName);
		}
		public static int Int(this DataRow dr, string columnName, int defaultValue = 0)
		{
			return TypeHelper.c.Int(dr, columnName, defaultValue);
		}
		public static double Dbl(this DataRow dr, string columnName, double defaultValue = 0.0)
		{
			return TypeHelper.c.Dbl(dr, columnName, defaultValue);
		}

        public static decimal Dec(this DataRow dr, string columnName, decimal defaultValue = 0.0m)
		{
			return TypeHelper.c.Dec(dr, columnName, defaultValue);
		}
		public static float Sng(this DataRow dr, string columnName, float defaultValue = 0.0f)
		{
			return TypeHelper.c.Sng(dr, columnName, defaultValue);
		}
		public static bool Bool(this DataRow dr, string columnName)
		{
			return TypeHelper.c.Bool(dr, columnName);
		}

		public static DateTime Date(this DataRow dr, string columnName)
        {
            // The raw cell value is passed as it stands to DateTimeConverter.ConvertExcute, which
            // decides how DBNull or text is handled.
            return DateTimeConverter.ConvertExcute(dr[columnName]); 
        }
        #endregion
        public static DataTable GroupBy(this DataTable dt, string groupbySyn)
        {
            // groupbySyn uses the Group syntax: comma-separated items, each "column", "column
            // alias" or "agg(column) alias".
            return Group.GetTable(dt, groupbySyn);
        }

        public static DataRow GetRow(this DataTable dt, int rowIndex)
        {
            try
            {
                // An index outside the row range throws, and null is returned instead.
                return dt.Rows[rowIndex];
            }
            catch
            {
                return null;
            }

        }



        /// <summary>
        /// The parsed FieldInfo list from GetFieldInfoList drives both building the result columns
        /// in GetTable and filling them in FillComputeValue.
        /// </summary>
        public static class Group
        {
            public static DataTable GetTable(DataTable sourceTable, string groupbySyn)
            {
                // Plain columns, those with no aggregate, become the group keys. Their names are
                // joined with "," into strDistinct, which is used for the distinct copy and again
                // as the filter key list.
                ArrayList fieldInfoList = GetFieldInfoList(groupbySyn);
                string strDistinct = "";

                foreach (FieldInfo fieldInfo in fieldInfoList)
                {
                    if (fieldInfo.Aggregate == null)
                    {
                        strDistinct = TypeHelper.JoinDiv(strDistinct, fieldInfo.FieldName, ",");
                    }
                }

                DataView dv = sourceTable.DefaultView;
                // The distinct copy provides one row for each key combination, holding only the
                // key columns.
                DataTable groupedTable = dv.ToTable(true, strDistinct.Split(','));

                foreach (FieldInfo fieldInfo in fieldInfoList)
                {
                    // Only columns not yet in the grouped table are added, so a plain column that
                    // keeps its own name is not added twice.
                    if (groupedTable.Columns.Contains(fieldInfo.FieldName) == false)
                    {
                        if (fieldInfo.FieldName == "*") //DISTINCT 컬럼을 만들지 않는 검색을 해달라 할때 컬럼명 * 입력
                        {
                            // A "*" field has no source column, so it gets a fresh int column
                            // under its alias; count(*) is filled into it later.
                            groupedTable.Columns.Add(fieldInfo.FieldAlias, typeof(int));
                        }
                        else
                        {
                            DataColumn column = sourceTable.Columns[fieldInfo.FieldName];
                            if (fieldInfo.Aggregate == null)
                            {
                                // A plain column listed under a different alias is added as a copy
                                // of the source column's type and expression.
                                groupedTable.Columns.Add(fieldInfo.FieldAlias, column.DataType, column.Expression);
                            }
                            else
                            {
                                groupedTable.Columns.Add(fieldInfo.FieldAlias, column.DataType);
                            }
                        }
                    }
                }
                // Each key row is filled separately, and every aggregate runs a fresh filter over
                // the whole source table.
                foreach (DataRow dr in groupedTable.Rows)
                {
                    FillComputeValue(dr, sourceTable, strDistinct, fieldInfoList);
                }

                return groupedTable;
            }
            private static void FillComputeValue(DataRow dr, DataTable sourceTable, string Filter, ArrayList fieldInfoList)
            {
                // 1. 필터를 하고
                string strFilter = "";
                // Builds an AND filter from the key values, quoting each one and doubling inner
                // single quotes. Example: Dept = O'Neil gives "Dept='O''Neil'".
                foreach (var sgItem in Filter.Split(','))
                {
                    strFilter = TypeHelper.JoinDiv(strFilter, sgItem + "='" + dr[sgItem].ToString().Replace("'", "''") + "'", " AND ");
                }

                foreach (FieldInfo fieldInfo in fieldInfoList)//각 항목별로 컴포인터 계산으로 채우기
                {
                    if (fieldInfo.Aggregate != null) switch (fieldInfo.Aggregate)
                        {
                            case ""      : continue;
                            // "first" takes the value from the first matching source row, in the
                            // order DataTable.Select returns them, or DBNull when none match.
                            case "first" : dr[fieldInfo.FieldAlias] = sourceTable.Select(strFilter).Select(r => r[fieldInfo.FieldName]).FirstOrDefault() ?? DBNull.Value; continue;
                            case "count" : if (fieldInfo.FieldName == "*") 
                                           {
                                               // count(*) counts the matching rows. count(column)
                                               // uses Compute's COUNT over that column for the same
                                               // filter.
                                               dr[fieldInfo.FieldAlias] = sourceTable.Select(strFilter).Length; continue;
                                           }
                                           else
                                           {
                                               dr[fieldInfo.FieldAlias] = sourceTable.Compute("COUNT(" + fieldInfo.FieldName + ")", strFilter); continue;
                                           }
                            // An aggregate name not listed here matches no case, and its column is
                            // left empty.
                            case "sum"   : dr[fieldInfo.FieldAlias] = sourceTable.Compute("SUM(" + fieldInfo.FieldName + ")", strFilter); continue;
                            case "max"   : dr[fieldInfo.FieldAlias] = sourceTable.Compute("MAX(" + fieldInfo.FieldName + ")", strFilter); continue;
                            case "min"   : dr[fieldInfo.FieldAlias] = sourceTable.Compute("MIN(" + fieldInfo.FieldName + ")", strFilter); continue;
                        }
                }
            }


            /// <summary>
            /// One parsed item of the group spec. Aggregate stays null for a plain column and holds
            /// a lower-cased name such as "sum" for an aggregate.
            /// </summary>
            private class FieldInfo
            {
                public String FieldName;
                public String FieldAlias;
                public String Aggregate;
                public String RelationName = "";
            }

            private static ArrayList GetFieldInfoList(string FieldList)
            {
                ArrayList FieldInfoList = new ArrayList();
                FieldInfo fi;
                string[] FieldNames = FieldList.Split(',');
                string[] FieldParts;

                for (int i = 0; i <= FieldNames.Length - 1; i++)
                {
                    fi = new FieldInfo();

                    //get the alias
                    FieldParts = FieldNames[i].Trim().Split(' ');
                    switch (FieldParts.Length)
                    {
                        case 1: break;
                        case 2: fi.FieldAlias = FieldParts[1]; break;
                        default: throw new ArgumentException("Too many spaces in field definition: '" + FieldNames[i] + "'.");
                    }

                    //get the field name and aggregate function
                    FieldParts = FieldParts[0].Split('(');
                    switch (FieldParts.Length)
                    {
                        case 1: fi.FieldName = FieldParts[0]; break;
                        // The text before "(" becomes the aggregate name, lower-cased, and the
                        // text after it, stripped of spaces and ")", becomes the field name.
                        case 2: fi.Aggregate = FieldParts[0].Trim().ToLower(); fi.FieldName = FieldParts[1].Trim(new char[] { ' ', ')' }); break;
                        default: throw new ArgumentException("Invalid field definition: '" + FieldNames[i] + "'.");
                    }

                    // With no alias given, a plain column keeps its own name and an aggregate
                    // becomes aggregate + "of" + field, for example "sumofAmount".
                    if (fi.FieldAlias == null)
                    {
                        if (fi.Aggregate == null)
                        {
                            fi.FieldAlias = fi.FieldName;
                        }
                        else
                        {
                            fi.FieldAlias = fi.Aggregate + "of" + fi.FieldName;
                        }
                    }

                    FieldInfoList.Add(fi);
                }
                return FieldInfoList;
            }

        }
    }
}
