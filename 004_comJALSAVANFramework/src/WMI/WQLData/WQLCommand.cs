using System;
using System.Data;
using System.Data.Common;

namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// A WQL command (SELECT, UPDATE or CALL) run through WQLDataBase. The reader gives the
    /// WQLResultSet as a table; a command made without a connection uses the local namespace.
    /// </summary>
    public class WQLCommand : DbCommand
    {
        private WQLConnection m_Connection;

        public WQLCommand(string wql)
            : this(wql, new WQLConnection())
        {
        }

        public WQLCommand(string wql, WQLConnection conn)
        {
            this.CommandText = wql;
            m_Connection = conn;
        }

        public override string CommandText { get; set; }

        public override int CommandTimeout { get; set; }

        public override CommandType CommandType
        {
            get { return CommandType.Text; }
            // Assignments are ignored because only text commands exist.
            set { }
        }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection
        {
            get { return m_Connection; }
            // The cast throws for any other DbConnection type, and null is accepted.
            set { m_Connection = (WQLConnection)value; }
        }

        protected override DbParameterCollection DbParameterCollection
        {
            get { throw new NotSupportedException("WQL commands take no parameters."); }
        }

        protected override DbTransaction DbTransaction { get; set; }

        public override void Cancel()
        {
        }

        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            throw new NotSupportedException("WQL commands take no parameters.");
        }

        private WQLResultSet Execute()
        {
            WQLResultSet resultset;
            // State is never checked, so a command runs without Open. A null connection passes a
            // null scope.
            new WQLDataBase((m_Connection == null) ? null : m_Connection.Scope).Execute(this.CommandText, out resultset);
            return resultset;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            WQLResultSet resultset = Execute();
            // The whole result is copied into a DataTable before reading starts, and behavior is
            // ignored.
            DataTable table = new DataTable();

            for (int i = 0; i < resultset.Columns.Count; i++)
            {
                table.Columns.Add(resultset.Columns[i].Name, resultset.Columns[i].Type);
            }
            for (int row = 0; row < resultset.RowCount; row++)
            {
                object[] values = new object[resultset.Columns.Count];
                for (int i = 0; i < values.Length; i++)
                {
                    // Null cells become DBNull.Value so the reader's IsDBNull reports them.
                    values[i] = resultset.GetData(row, i) ?? DBNull.Value;
                }
                table.Rows.Add(values);
            }
            return table.CreateDataReader();
        }

        public override int ExecuteNonQuery()
        {
            return Execute().recordsAffected;
        }

        public override object ExecuteScalar()
        {
            WQLResultSet resultset = Execute();
            // First cell of the first row. Returns null, not DBNull, when there are no rows or no
            // columns.
            return (resultset.RowCount > 0 && resultset.Columns.Count > 0) ? resultset.GetData(0, 0) : null;
        }
    }
}
