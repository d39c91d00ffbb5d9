// Replacement of the product's server for local runs and tests (not the real server): DATA
// requests run for real. DBMS adapters: INTERNAL on the SQLite file <data>/Internal.db, POSTGRESQL
// through Npgsql (adapter properties Host, Port, Database, LoginID, LoginPW). WEB adapters: the
// dataset's SendData is posted to the adapter's Url. SNMP and other DBMS types are refused.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml;
using Microsoft.Data.Sqlite;
using Npgsql;

namespace SBServer
{
    internal class DataRunner
    {
        internal const string _NULL = "{NULL}";
        /// <summary>
        /// The Manager's list of internal tables (001 InternalDataMain), a catalogue query that
        /// SQLite has no schema for: answered by InternalTables.
        /// </summary>
        private const string _INTERNAL_TABLES_SQL = "select table_name as Name, ROW_COUNT_ESTIMATE as number from INFORMATION_SCHEMA.TABLES where table_type = 'TABLE' order by table_name asc";
        private static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        private readonly ConfigStore config;
        private readonly string sqliteFile;

        public DataRunner(ConfigStore config, string dataFolder)
        {
            this.config = config;
            sqliteFile = Path.Combine(dataFolder, "Internal.db");
        }

        /// <summary>
        /// A refusal whose message goes back to the client as is.
        /// </summary>
        internal class RefusedException : Exception
        {
            public RefusedException(string message) : base(message) { }
        }

        public string Handle(string type, string method, string id, string value)
        {
            switch (type)
            {
                case "Table":
                    {
                        var adapter = Adapter(id);
                        return Rows(adapter, IsPostgres(adapter)
                            ? "SELECT table_name AS \"TABLE_NAME\", CASE table_type WHEN 'VIEW' THEN 'VIEW' ELSE 'TABLE' END AS \"TABLE_TYPE\" FROM information_schema.tables WHERE table_schema NOT IN ('pg_catalog', 'information_schema') ORDER BY table_name"
                            : "SELECT name AS TABLE_NAME, upper(type) AS TABLE_TYPE FROM sqlite_master WHERE type IN ('table', 'view') AND name NOT LIKE 'sqlite_%' ORDER BY name", 0);
                    }
                case "Column":
                    {
                        var adapter = Adapter(id);
                        string table = value.Substring(value.IndexOf('|') + 1);
                        return Rows(adapter, IsPostgres(adapter)
                            ? "SELECT column_name AS \"COLUMN_NAME\", column_name AS \"COLUMN_ALIAS\", data_type AS \"DATA_TYPE\" FROM information_schema.columns WHERE table_name = @p0 AND table_schema NOT IN ('pg_catalog', 'information_schema') ORDER BY ordinal_position"
                            : "SELECT name AS COLUMN_NAME, name AS COLUMN_ALIAS, type AS DATA_TYPE FROM pragma_table_info(@p0) ORDER BY cid", 0, table);
                    }
                case "ColumnSQL":
                    {
                        var dataset = Props(value);
                        using (var connection = Open(Adapter(Get(dataset, "AdapterID"))))
                        using (var command = Command(connection, Get(dataset, "Source")))
                        using (var reader = command.ExecuteReader())
                        {
                            var result = NewResult("COLUMN_NAME", "COLUMN_ALIAS", "DATA_TYPE");
                            // SQLite types a column by the value of the row at hand, so the first row is read.
                            reader.Read();
                            for (int i = 0; i < reader.FieldCount; i++)
                                result.Rows.Add(reader.GetName(i), reader.GetName(i), TypeName(reader.GetFieldType(i)));
                            return Write(result);
                        }
                    }
                case "Data":
                    {
                        var dataset = method == "PERIOD" ? Props(config.Get("Dataset", id) ?? throw new RefusedException(Commands._NO_DATA)) : Props(value);
                        var adapter = Adapter(Get(dataset, "AdapterID"));
                        if (Get(adapter, "AdapterType") == "WEB") return Post(Get(adapter, "Url"), Get(dataset, "SendData"));
                        if (Get(adapter, "DBMSType") == "INTERNAL" && Get(dataset, "Source") == _INTERNAL_TABLES_SQL) return InternalTables(adapter);
                        int.TryParse(Get(dataset, "MaxInterval"), out int max);
                        return Rows(adapter, Get(dataset, "Source"), max);
                    }
                case "DataSQL":
                    {
                        var dataset = Props(value);
                        using (var connection = Open(Adapter(Get(dataset, "AdapterID"))))
                        using (var command = Command(connection, Get(dataset, "Source")))
                        {
                            return command.ExecuteNonQuery() + " row(s) affected.";
                        }
                    }
                case "Test":
                    {
                        var adapter = Props(value);
                        if (Get(adapter, "AdapterType") == "WEB")
                        {
                            using (var reply = http.GetAsync(Get(adapter, "Url")).GetAwaiter().GetResult())
                                return "Connected: HTTP " + (int)reply.StatusCode;
                        }
                        using (var connection = Open(adapter)) return "Connected.";
                    }
            }
            throw new RefusedException("Unknown DATA request: " + type);
        }

        #region Adapters and connections

        private Dictionary<string, string> Adapter(string adapterID)
        {
            string xml = config.Get("Adapter", adapterID);
            if (xml == null) throw new RefusedException("There is no adapter.");
            return Props(xml);
        }

        /// <summary>
        /// The top-level plain values and plain Properties of an item XML, by name.
        /// </summary>
        private static Dictionary<string, string> Props(string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            var result = new Dictionary<string, string>();
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                if (node is XmlElement e && !(e.FirstChild is XmlElement)) result[e.Name] = e.InnerText;
            }
            foreach (XmlNode node in doc.DocumentElement.SelectNodes("Properties/*"))
            {
                if (node is XmlElement p && p["Name"] != null && p["Value"] != null && !(p["Value"].FirstChild is XmlElement)) result[p["Name"].InnerText] = p["Value"].InnerText;
            }
            return result;
        }

        private static string Get(Dictionary<string, string> values, string name) => values.TryGetValue(name, out string value) ? value : null;

        private static bool IsPostgres(Dictionary<string, string> adapter) => string.Equals(Get(adapter, "DBMSType"), "POSTGRESQL", StringComparison.OrdinalIgnoreCase);

        private DbConnection Open(Dictionary<string, string> adapter)
        {
            if (Get(adapter, "AdapterType") != "DBMS") throw new RefusedException("Adapter type " + Get(adapter, "AdapterType") + " does not run SQL.");
            DbConnection connection;
            if (IsPostgres(adapter))
            {
                var builder = new NpgsqlConnectionStringBuilder { Host = Get(adapter, "Host"), Database = Get(adapter, "Database"), Username = Get(adapter, "LoginID"), Password = Get(adapter, "LoginPW") };
                if (int.TryParse(Get(adapter, "Port"), out int port)) builder.Port = port;
                connection = new NpgsqlConnection(builder.ConnectionString);
            }
            else if (Get(adapter, "DBMSType") == "INTERNAL")
            {
                connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = sqliteFile }.ConnectionString);
            }
            else
            {
                throw new RefusedException("DBMS type " + Get(adapter, "DBMSType") + " is not supported by this server.");
            }
            connection.Open();
            return connection;
        }

        private static DbCommand Command(DbConnection connection, string sql, params string[] parameters)
        {
            var command = connection.CreateCommand();
            command.CommandText = sql;
            for (int i = 0; i < parameters.Length; i++)
            {
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@p" + i;
                parameter.Value = (object)parameters[i] ?? DBNull.Value;
                command.Parameters.Add(parameter);
            }
            return command;
        }

        #endregion

        #region Replies

        /// <summary>
        /// Runs a query and returns its rows (at most max when max &gt; 0) as text, DBNull as {NULL}.
        /// </summary>
        private string Rows(Dictionary<string, string> adapter, string sql, int max, params string[] parameters)
        {
            using (var connection = Open(adapter))
            using (var command = Command(connection, sql, parameters))
            using (var reader = command.ExecuteReader())
            {
                var result = NewResult(Enumerable.Range(0, reader.FieldCount).Select(reader.GetName).ToArray());
                while (reader.Read() && (max <= 0 || result.Rows.Count < max))
                {
                    var values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++) values[i] = reader.IsDBNull(i) ? _NULL : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                    result.Rows.Add(values);
                }
                return Write(result);
            }
        }

        /// <summary>
        /// The SQLite file's tables by name with their row counts (Name, number).
        /// </summary>
        private string InternalTables(Dictionary<string, string> adapter)
        {
            var result = NewResult("Name", "number");
            using (var connection = Open(adapter))
            {
                var names = new List<string>();
                using (var command = Command(connection, "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite_%' ORDER BY name"))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read()) names.Add(reader.GetString(0));
                }
                foreach (string name in names)
                {
                    using (var command = Command(connection, "SELECT count(*) FROM \"" + name.Replace("\"", "\"\"") + "\""))
                        result.Rows.Add(name, Convert.ToString(command.ExecuteScalar(), CultureInfo.InvariantCulture));
                }
            }
            return Write(result);
        }

        private static DataTable NewResult(params string[] columns)
        {
            var table = new DataSet("Result").Tables.Add("Data");
            foreach (string column in columns)
            {
                string name = column;
                for (int n = 2; table.Columns.Contains(name); n++) name = column + n;
                table.Columns.Add(name, typeof(string));
            }
            return table;
        }

        /// <summary>
        /// &lt;Result&gt; with an inline schema (keeps the columns when no row comes back) and one
        /// &lt;Data&gt; element per row.
        /// </summary>
        private static string Write(DataTable table)
        {
            var writer = new StringWriter();
            table.DataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
            return writer.ToString();
        }

        private static string TypeName(Type type)
        {
            if (type == typeof(int) || type == typeof(short) || type == typeof(byte)) return "Int";
            if (type == typeof(long)) return "Int64";
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal)) return "Double";
            if (type == typeof(DateTime)) return "DateTime";
            return "String";
        }

        private static string Post(string url, string sendData)
        {
            if (string.IsNullOrEmpty(url)) throw new RefusedException("The adapter has no Url.");
            using (var reply = http.PostAsync(url, new StringContent(sendData ?? "", Encoding.UTF8, "text/xml")).GetAwaiter().GetResult())
            {
                reply.EnsureSuccessStatusCode();
                return reply.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            }
        }

        #endregion
    }
}
