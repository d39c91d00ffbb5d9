/*
 * An ADO.NET data adapter whose four commands are WQLCommand objects, and whose row-update events
 * pass arguments that expose the command as a WQLCommand. Each command lives in one field. The
 * typed public property and the explicit IDbDataAdapter property both read and write that field,
 * so a command set through either view is seen by the other. DbDataAdapter builds event arguments
 * through the two Create overrides. The two On overrides then look up handlers in the component's
 * Events list, where the RowUpdating and RowUpdated accessors store them under two static keys.
 */
namespace com.JALSAVAN.Framework.WMI.WQLData
{
    using System.Data;

    using System.Data.Common;

    public delegate void WQLRowUpdatingEventHandler(object sender, WQLRowUpdatingEventArgs e);
    public delegate void WQLRowUpdatedEventHandler(object sender, WQLRowUpdatedEventArgs e);

    public class WQLDataAdapter : DbDataAdapter, IDbDataAdapter, IDataAdapter
    {
        #region Events
        /// <summary>
        /// Keys for the handler entries in the inherited Events list. Only reference identity
        /// matters, so each is a bare object shared by all instances.
        /// </summary>
        private static readonly object EventRowUpdated = new object();
        private static readonly object EventRowUpdating = new object();
        #endregion


        /// <summary>
        /// Backing field for both SelectCommand views; null until a constructor with a query string
        /// or a setter assigns it.
        /// </summary>
        private WQLCommand m_selectCommand;
        private WQLCommand m_insertCommand;
        private WQLCommand m_updateCommand;
        private WQLCommand m_deleteCommand;

        #region Implementation

        /// <summary>
        /// Leaves all four commands null.
        /// </summary>
        public WQLDataAdapter()
        {
        }

        /// <summary>
        /// Wraps the text in a new WQLCommand as the select command; the insert, update and delete
        /// commands stay null.
        /// </summary>
        public WQLDataAdapter(string s_select)
        {
            m_selectCommand = new WQLCommand(s_select);
        }


        /// <summary>
        /// As above, but the select command is bound to the given connection.
        /// </summary>
        public WQLDataAdapter(string s_select, WQLConnection conn)
        {
            m_selectCommand = new WQLCommand(s_select, conn);
        }


        public WQLCommand SelectCommand
        {
            get
            {
                return m_selectCommand;
            }
            set
            {
                m_selectCommand = value;
            }
        }
        /// <summary>
        /// Interface view of the same field. The cast means assigning any IDbCommand that is not a
        /// WQLCommand throws InvalidCastException; assigning null is allowed.
        /// </summary>
        IDbCommand IDbDataAdapter.SelectCommand
        {
            get
            {
                return m_selectCommand;
            }
            set
            {
                m_selectCommand = (WQLCommand)value;
            }
        }

        public WQLCommand InsertCommand
        {
            get
            {
                return m_insertCommand;
            }
            set
            {
                m_insertCommand = value;
            }
        }
        IDbCommand IDbDataAdapter.InsertCommand
        {
            get
            {
                return m_insertCommand;
            }
            set
            {
                m_insertCommand = (WQLCommand)value;
            }
        }


        public WQLCommand UpdateCommand
        {
            get
            {
                return m_updateCommand;
            }
            set
            {
                m_updateCommand = value;
            }
        }
        IDbCommand IDbDataAdapter.UpdateCommand
        {
            get
            {
                return m_updateCommand;
            }
            set
            {
                m_updateCommand = (WQLCommand)value;
            }
        }

        public WQLCommand DeleteCommand
        {
            get
            {
                return m_deleteCommand;
            }
            set
            {
                m_deleteCommand = value;
            }
        }
        IDbCommand IDbDataAdapter.DeleteCommand
        {
            get
            {
                return m_deleteCommand;
            }
            set
            {
                m_deleteCommand = (WQLCommand)value;
            }
        }

        /// <summary>
        /// DbDataAdapter calls this factory for each row it updates. Returning the WQL subclass is
        /// what lets OnRowUpdated pass the value on to its typed handlers.
        /// </summary>
        protected override RowUpdatedEventArgs CreateRowUpdatedEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new WQLRowUpdatedEventArgs(dataRow, command, statementType, tableMapping);
        }

        protected override RowUpdatingEventArgs CreateRowUpdatingEvent(DataRow dataRow, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
        {
            return new WQLRowUpdatingEventArgs(dataRow, command, statementType, tableMapping);
        }

        /// <summary>
        /// Fetches the combined handler registered through RowUpdating. The type test skips the
        /// call when no handler is registered or the arguments did not come from
        /// CreateRowUpdatingEvent. The base OnRowUpdating is not called.
        /// </summary>
        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            WQLRowUpdatingEventHandler handler = (WQLRowUpdatingEventHandler)Events[EventRowUpdating];
            if ((null != handler) && (value is WQLRowUpdatingEventArgs))
            {
                handler(this, (WQLRowUpdatingEventArgs)value);
            }
        }

        protected override void OnRowUpdated(RowUpdatedEventArgs value)
        {
            WQLRowUpdatedEventHandler handler = (WQLRowUpdatedEventHandler)Events[EventRowUpdated];
            if ((null != handler) && (value is WQLRowUpdatedEventArgs))
            {
                handler(this, (WQLRowUpdatedEventArgs)value);
            }
        }

        /// <summary>
        /// Handlers are kept in the inherited Events list under EventRowUpdating rather than in a
        /// field; adding the same handler twice makes it run twice.
        /// </summary>
        public event WQLRowUpdatingEventHandler RowUpdating
        {
            add
            {
                Events.AddHandler(EventRowUpdating, value);
            }
            remove
            {
                Events.RemoveHandler(EventRowUpdating, value);
            }
        }

        public event WQLRowUpdatedEventHandler RowUpdated
        {
            add
            {
                Events.AddHandler(EventRowUpdated, value);
            }
            remove
            {
                Events.RemoveHandler(EventRowUpdated, value);
            }
        }
        #endregion
    }


    /// <summary>
    /// Row-updating arguments whose Command property is typed as WQLCommand.
    /// </summary>
    public class WQLRowUpdatingEventArgs : RowUpdatingEventArgs
    {
        public WQLRowUpdatingEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(row, command, statementType, tableMapping)
        {
        }

        /// <summary>
        /// Hides the base property with a WQLCommand view. The getter casts, so it throws if the
        /// base command was replaced with another IDbCommand type through the base class.
        /// </summary>
        new public WQLCommand Command
        {
            get
            {
                return (WQLCommand)base.Command;
            }
            set
            {
                base.Command = value;
            }
        }
    }

    public class WQLRowUpdatedEventArgs : RowUpdatedEventArgs
    {
        public WQLRowUpdatedEventArgs(DataRow row, IDbCommand command, StatementType statementType, DataTableMapping tableMapping)
            : base(row, command, statementType, tableMapping)
        {
        }

        /// <summary>
        /// Read-only typed view; the cast throws InvalidCastException when the underlying command
        /// is not a WQLCommand.
        /// </summary>
        new public WQLCommand Command
        {
            get
            {
                return (WQLCommand)base.Command;
            }

        }
    }
}
