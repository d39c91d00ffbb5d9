/*
 * Holds only string constants that name columns, entries, attributes and data keys: event list
 * fields and their values, version entries, image records, configuration table columns, and data
 * column list fields. Each value is matched by exact string against names defined outside this
 * class, so changing a value breaks those lookups, while renaming a constant does not.
 */
using System;

namespace com.JALSAVAN.SB.Common.Naming
{
    public class DBNaming
    {        
        /* _EVENT_ 로 시작하는 변수는 EVENTLIST_TEMPLATE.columns 의 name 속성과 일치해야 합니다. */
        public const string _EVENT_EVENTID = "EventID";
        public const string _EVENT_DATETIME = "OccurTime";
        public const string _EVENT_MACHINE = "NodeName";
        public const string _EVENT_SEVERITY = "Severity";
        public const string _EVENT_CLASS = "Class";
        public const string _EVENT_SOURCE = "Source";
        public const string _EVENT_STATUS = "Status";
        public const string _EVENT_MESSAGE = "EventMsg";
        public const string _EVENT_SEVERITY_Critical = "Critical";
        public const string _EVENT_SEVERITY_Warning = "Warning";
        public const string _EVENT_SEVERITY_Normal = "Normal";
        public const string _EVENT_STATUS_Open = "Open";
        public const string _EVENT_STATUS_Close = "Close";


        public const string _VERSIONS = "Versions";
        public const string _VERSIONS_VERSION = "version";
        public const string _VERSIONS_VERSION_NAME = "name";
        /// <summary>
        /// This holds the same string "version" as _VERSIONS_VERSION, so the two constants are
        /// interchangeable wherever they are compared by value.
        /// </summary>
        public const string _VERSIONS_VERSION_VERSION = "version";
        public const string _VERSIONS_VERSION_FILENAME = "filename";
        public const string _VERSIONS_VERSION_SIZE = "size";
        public const string _VERSIONS_VERSION_REQUIRED = "requiredVersion";


        public const string _IMAGES = "Images";
        public const string _IMAGES_SERVERTIMES = "ServerTimes";
        public const string _IMAGES_SERVERTIMES_SERVERTIME = "ServerTime";
        public const string _IMAGES_IMAGE = "Image";
        public const string _IMAGES_IMAGE_TYPE = "Type";
        public const string _IMAGES_IMAGE_THEME = "Theme";
        public const string _IMAGES_IMAGE_CATEGORY = "Category";
        public const string _IMAGES_IMAGE_FILENAME = "Filename";
        public const string _IMAGES_IMAGE_MODIFIEDDATE = "ModifiedDate";


        /* _CONFIG_DB_COL_ 로 시작하는 변수의 값은 각 CONFIG_TABLE의 column 의 이명 (java camelN) 과 일치해야 합니다. */
        public const string _CONFIG_DB_COL_ID = "ID";
        public const string _CONFIG_DB_COL_NAME = "Name";
        public const string _CONFIG_DB_COL_DESC = "Description";
        public const string _CONFIG_DB_COL_OBJECT = "Object";

        public const string _DATA_COLUMNLIST_CHECK = "CHECK";
        public const string _DATA_COLUMNLIST_COLUMN_NAME = "COLUMN_NAME";
        public const string _DATA_COLUMNLIST_COLUMN_ALIAS = "COLUMN_ALIAS";
        public const string _DATA_COLUMNLIST_DATA_TYPE = "DATA_TYPE";
        public const string _DATA_COLUMNLIST_DATA_BASE = "BASE";
        public const string _DATA_COLUMNLIST_DATA_SERIES = "SERIES";
        public const string _DATA_COLUMNLIST_DATA_VALUE = "VALUE";
        public const string _DATA_COLUMNLIST_DATA_SEVERITY = "SEVERITY";
        /// <summary>
        /// Unlike the uppercase keys above it, this value is mixed case, so lookups that compare
        /// case-sensitively have to use it exactly as written.
        /// </summary>
        public const string _DATA_COLUMNLIST_DATA_STORED_INDEX = "CurrentStoredIndex";

        public const string _DATA_COLUMNLIST_EVENTCOLUMN = "EventColumn";
        public const string _DATA_COLUMNLIST_SOURCECOLUMN = "SourceColumn";
    }
}
