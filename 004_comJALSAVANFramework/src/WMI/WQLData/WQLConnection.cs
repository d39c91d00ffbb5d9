using System;
using System.Data;
using System.Data.Common;
using System.Management;

namespace com.JALSAVAN.Framework.WMI.WQLData
{
    /// <summary>
    /// Connection to a WMI namespace. ConnectionString is the scope path such as
    /// "\\server\root\cimv2"; empty means the local default namespace.
    /// </summary>
    public class WQLConnection : DbConnection
    {
        private ManagementScope m_Scope = new ManagementScope();
        private ConnectionState m_State = ConnectionState.Closed;

        internal ManagementScope Scope
        {
            get { return m_Scope; }
        }

        public override string ConnectionString
        {
            get { return m_Scope.Path.Path; }
            // Replaces the scope instead of editing it, so an earlier ChangeDatabase is lost and
            // State is left as it was.
            set { m_Scope = string.IsNullOrEmpty(value) ? new ManagementScope() : new ManagementScope(value); }
        }

        public override string Database
        {
            get { return m_Scope.Path.NamespacePath; }
        }

        public override string DataSource
        {
            get { return m_Scope.Path.Server; }
        }

        public override string ServerVersion
        {
            get { return string.Empty; }
        }

        public override ConnectionState State
        {
            get { return m_State; }
        }

        public override void ChangeDatabase(string databaseName)
        {
            m_Scope.Path.NamespacePath = databaseName;
        }

        public override void Open()
        {
            // Connects here, so connection errors surface from Open. State changes only after
            // Connect returns.
            m_Scope.Connect();
            m_State = ConnectionState.Open;
        }

        public override void Close()
        {
            // Only the flag changes. The scope is not disconnected, and commands still run through
            // it.
            m_State = ConnectionState.Closed;
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            throw new NotSupportedException("WMI has no transactions.");
        }

        protected override DbCommand CreateDbCommand()
        {
            return new WQLCommand(string.Empty, this);
        }
    }
}
