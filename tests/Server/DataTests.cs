/*
 * Runs DataHelper against a live adapter and checks its table catalogue, column lists and dataset
 * reads. Prepare either uses the "INTERNAL" adapter ID or registers a PostgreSQL adapter from PG*
 * environment variables with local defaults. It then fills a uniquely named table with two known
 * rows. NewDataset and Maps build the Dataset properties that GetOnceData, GetPeriodData and
 * GetColumnListEx read: adapter, type, SQL source, column maps and event maps. The table tests
 * drop their table as their last step.
 */
using System;
using System.Data;
using System.Linq;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.SB.Biz.Data;
using Xunit;
using PropertyCollection = com.JALSAVAN.SB.Biz.Config.PropertyCollection;
using static com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.Tests.Server
{
    /// <summary>
    /// Joins the shared collection, so these tests reuse its started server and logged-in client
    /// state and run one at a time with the other server tests.
    /// </summary>
    [Collection("BackAppManager")]
    public class DataTests
    {
        /// <summary>
        /// An unset or empty variable gives the fallback; for example, PGPORT unset gives "5432".
        /// </summary>
        private static string Env(string name, string fallback) => Environment.GetEnvironmentVariable(name) is string value && value.Length > 0 ? value : fallback;

        /// <summary>
        /// The adapter's ID and a fresh table t_... holding (1, 'one', 2) and (2, 'two', 3) as (a, b, sev).
        /// </summary>
        private static (string adapterID, string table) Prepare(string dbmsType)
        {
            // Every dbmsType other than "POSTGRESQL" uses this adapter ID unchanged.
            string adapterID = "INTERNAL";
            if (dbmsType == "POSTGRESQL")
            {
                var adapter = new Adapter { Name = "pg" };
                adapter.Properties.Set("AdapterType", "DBMS");
                adapter.Properties.Set("DBMSType", "POSTGRESQL");
                adapter.Properties.Set("Host", Env("PGHOST", "127.0.0.1"));
                adapter.Properties.Set("Port", Env("PGPORT", "5432"));
                adapter.Properties.Set("Database", Env("PGDATABASE", "postgres"));
                adapter.Properties.Set("LoginID", Env("PGUSER", "postgres"));
                adapter.Properties.Set("LoginPW", Env("PGPASSWORD", "postgres"));
                // The adapter is stored first because every later call passes only adapterID.
                Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Adapter, adapter).ReturnCode);
                Assert.True(DataHelper.TestDBConnection(adapter).ReturnCode);
                adapterID = adapter.ID;
            }
            // The "N" format gives 32 hex digits without hyphens, so the name is a plain
            // identifier that no other theory case or run repeats.
            string table = "t_" + Guid.NewGuid().ToString("N");
            Assert.True(DataHelper.ExecuteSQL(adapterID, "CREATE TABLE " + table + " (a INTEGER, b VARCHAR(10), sev INTEGER)").ReturnCode);
            ServerData insert = DataHelper.ExecuteSQL(adapterID, "INSERT INTO " + table + " VALUES (1, 'one', 2), (2, 'two', 3)");
            // This reply text confirms that both rows were inserted.
            Assert.Equal("2 row(s) affected.", insert.ReturnMsg);
            return (adapterID, table);
        }

        /// <summary>
        /// Keys the collection by each tuple's first item and stores a DataMap named after it, with
        /// the second item as Value and the third as DataType.
        /// </summary>
        private static PropertyCollection Maps(params (string key, string value, string type)[] maps)
        {
            var collection = new PropertyCollection();
            foreach (var map in maps) collection.Add(map.key, new DataMap { Name = map.key, Value = map.value, DataType = map.type });
            return collection;
        }

        private static Dataset NewDataset(string adapterID, string sql, string type = "DATA")
        {
            var dataset = new Dataset { Name = "ds" };
            dataset.Properties.Set("AdapterID", adapterID);
            dataset.Properties.Set("DatasetType", type);
            dataset.Properties.Set("Source", sql);
            return dataset;
        }

        [Theory]
        [InlineData("INTERNAL")]
        [InlineData("POSTGRESQL")]
        public void TablesColumnsAndMappedDataComeFromTheAdapter(string dbmsType)
        {
            var (adapterID, table) = Prepare(dbmsType);
            string sql = "SELECT a, b, sev FROM " + table + " ORDER BY a";

            // The new table must be listed with type "TABLE".
            Assert.Contains(DataHelper.GetTableList(adapterID).AsEnumerable(), row => row["TABLE_NAME"].ToString() == table && row["TABLE_TYPE"].ToString() == "TABLE");
            // Columns must come back in the order of the CREATE TABLE statement.
            Assert.Equal(new[] { "a", "b", "sev" }, DataHelper.GetColumnListByTable(adapterID, table).AsEnumerable().Select(row => row["COLUMN_NAME"].ToString()));
            DataTable columns = DataHelper.GetColumnListBySql(adapterID, sql);
            // The VARCHAR column b is reported with the .NET type name "String".
            Assert.Equal("String", columns.AsEnumerable().Single(row => row["COLUMN_NAME"].ToString() == "b")["DATA_TYPE"]);

            // Once: only mapped columns, renamed and retyped; then filtered as the views do.
            Dataset dataset = NewDataset(adapterID, sql);
            // Source column a becomes Number (Int) and b becomes Text (String); sev has no map, so
            // it is left out of the result.
            dataset.Properties.Set("DataColumns", Maps(("a", "Number", "Int"), ("b", "Text", "String")));
            DataTable once = DataHelper.GetOnceData(dataset);
            Assert.Equal(new[] { "Number", "Text" }, once.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(typeof(int), once.Columns["Number"].DataType);
            // Number GT "1" as an int filter; on rows 1 and 2 it should keep only row 2.
            string filter = DataHelper.GetDataFilterString(new DataFilter { Name = "Number", CompareMethod = "GT", Value = "1" }, typeof(int));
            // Four characters, the length of " Or ", are cut off the front so the expression can
            // stand alone in DataTable.Select; only ('two') passes.
            Assert.Equal("two", once.Select(filter.Substring(" Or ".Length)).Single()["Text"]);

            // Periodic: the server runs the stored dataset.
            Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Dataset, dataset).ReturnCode);
            // GetPeriodData reads the stored dataset by its ID and returns both table rows.
            Assert.Equal(2, DataHelper.GetPeriodData(dataset.ID, dataset).Rows.Count);

            // Event: severity values become their labels.
            Dataset events = NewDataset(adapterID, sql, "EVENT");
            // Severity is taken from sev and Message from b.
            events.Properties.Set("EventMappings", Maps(("Severity", "sev", "String"), ("Message", "b", "String")));
            events.Properties.Set("DataColumns", Maps(("Severity", "Severity", "String"), ("Message", "Message", "String")));
            var severity = new PropertyCollection();
            // Any severity of 1 or 2 is labelled "Critical".
            severity.Add("Critical", new Property { Name = "Critical", Value = "1,2" });
            events.Properties.Set("SeverityValue", severity);
            DataTable eventRows = DataHelper.GetOnceData(events);
            // Row 1 has sev 2, which becomes "Critical"; row 2 has sev 3, which matches no label
            // and stays "3".
            Assert.Equal(new[] { "Critical", "3" }, eventRows.AsEnumerable().Select(row => row["Severity"].ToString()));

            // Only reached when every assertion passed.
            Assert.True(DataHelper.ExecuteSQL(adapterID, "DROP TABLE " + table).ReturnCode);
        }

        [Fact]
        public void SnmpDatasetColumnsAreAskedByTheirOid()
        {
            var adapter = new Adapter { Name = "snmp" };
            adapter.Properties.Set("AdapterType", "SNMP");
            Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Adapter, adapter).ReturnCode);
            // The source SQL is null because an SNMP dataset is described by its OID.
            Dataset dataset = NewDataset(adapter.ID, null);
            dataset.Properties.Set("OID", "1.3.6.1.2.1.1");
            Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Dataset, dataset).ReturnCode);
            // The replacement server refuses SNMP, so the answer is a failure, not an exception.
            Assert.False(DataHelper.GetColumnListEx(dataset.ID).ReturnCode);
        }

        [Fact]
        public void InternalTablesAreListedWithTheirRowCounts()
        {
            var (adapterID, table) = Prepare("INTERNAL");
            // 001 InternalDataMain: the catalogue query, by position (name, count).
            ServerData tables = DataHelper.SelectSQL(adapterID, "select table_name as Name, ROW_COUNT_ESTIMATE as number from INFORMATION_SCHEMA.TABLES where table_type = 'TABLE' order by table_name asc");
            // ReturnMsg is shown if the query fails.
            Assert.True(tables.ReturnCode, tables.ReturnMsg);
            // Columns are read by position, name then count; the row estimate for the new table
            // must be "2".
            Assert.Equal("2", tables.ReturnData.AsEnumerable().Single(row => row[0].ToString() == table)[1].ToString());
            Assert.True(DataHelper.ExecuteSQL(adapterID, "DROP TABLE " + table).ReturnCode);
        }
    }
}
