using System;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Application-wide events: callers write slnEventManager.slnEvent... or import the nested
    /// types with "using static com.JALSAVAN.WPF.AppCore.Class.slnEventManager;".
    /// </summary>
    public static class slnEventManager
    {
        /// <summary>
        /// Keys of the application-wide events.
        /// </summary>
        public enum EventKeys
        {
            None,
            StatusChange,
            StatusMessage,
            // The busy texts of WaitHelper ("Working...", "Ready") are status changes, so the
            // main view's status bar shows them.
            WaitStart = StatusChange,
            WaitEnd = StatusChange
        }

        public delegate ResultSet slnEventHandler(slnEventArgs args, params object[] param);

        /// <summary>
        /// Event key: an EventKeys value, or a free name (EventKey is then None).
        /// </summary>
        public class slnEventArgs : EventArgs
        {
            public slnEventArgs(EventKeys key)
            {
                EventKey = key;
                EventKeyName = key.ToString();
            }

            public slnEventArgs(string keyName)
            {
                EventKey = EventKeys.None;
                EventKeyName = keyName;
            }

            public EventKeys EventKey { get; private set; }
            public string EventKeyName { get; private set; }

            public bool IsEventKeyName(string keyName)
            {
                return string.Equals(EventKeyName, keyName);
            }
        }

        /// <summary>
        /// Application-wide event broadcast (status, wait, links between modules).
        /// </summary>
        public class slnEvent
        {
            public static event slnEventHandler slnOnEvent;

            /// <summary>
            /// Calls every handler; the last non-null result is returned (null without handlers).
            /// </summary>
            public static ResultSet RaiseEvent(slnEventArgs args, params object[] param)
            {
                ResultSet result = null;
                if (slnOnEvent == null) return result;
                foreach (slnEventHandler handler in slnOnEvent.GetInvocationList())
                {
                    ResultSet r = handler(args, param);
                    if (r != null) result = r;
                }
                return result;
            }
        }
    }
}
