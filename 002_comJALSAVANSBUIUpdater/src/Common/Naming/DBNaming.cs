/*
 * Collects string constants naming the columns and elements used for event tables, version lists,
 * image update lists, configuration rows and data column lists, with a display caption beside each
 * event column. MainWindow looks up the version names in the rows of the DataSet it loads from the
 * server's XML, so changing one of those values changes which column it reads. The class serves
 * only as a holder for constants and keeps no state.
 */
using System;

namespace com.JALSAVAN.SB.UI.Updater.Common.Naming
{
    public class DBNaming
    {
        #region [Event DB Column Name] 

        #region [Event DB Column Name  ] - Fixed Name 
        /// <summary>
        /// Each column name is followed by its _CAPTION constant, the header text shown for that
        /// column; EventID uses its own name as its caption.
        /// </summary>
        public const string _EVENT_EVENTID                  = "EventID";
        public const string _EVENT_EVENTID_CAPTION          = "EventID";
        public const string _EVENT_DATETIME                 = "OccurTime";
        public const string _EVENT_DATETIME_CAPTION         = "발생시간";
        public const string _EVENT_MACHINE                  = "NodeName";
        public const string _EVENT_MACHINE_CAPTION          = "노드명";
        public const string _EVENT_SEVERITY                 = "Severity";
        public const string _EVENT_SEVERITY_CAPTION         = "심각도";
        public const string _EVENT_CLASS                    = "Class";
        public const string _EVENT_CLASS_CAPTION            = "클래스";
        public const string _EVENT_SOURCE                   = "Source";
        public const string _EVENT_SOURCE_CAPTION           = "소스";
        public const string _EVENT_STATUS                   = "Status";
        public const string _EVENT_STATUS_CAPTION           = "상태";
        public const string _EVENT_MESSAGE = "EventMsg";
        public const string _EVENT_MESSAGE_CAPTION = "메시지";
        #endregion

        #region [Event DB Column Name  ] - Variable Name
        /// <summary>
        /// These are values stored in the Severity and Status columns, not column names.
        /// </summary>
        public const string _EVENT_SEVERITY_Critical        = "Critical";
        public const string _EVENT_SEVERITY_Warning         = "Warning";
        public const string _EVENT_SEVERITY_Normal = "Normal";
        public const string _EVENT_STATUS_Open              = "Open";
        public const string _EVENT_STATUS_Close             = "Close";
        #endregion

        #endregion

        #region [Version DB Column Name ] 

       
        #region [Version DB Column Name] 
        /// <summary>
        /// _VERSIONS_VERSION and _VERSIONS_VERSION_VERSION both hold "version", so either one
        /// addresses the same element or column.
        /// </summary>
        public const string _VERSIONS                   = "Versions";
        public const string _VERSIONS_VERSION           = "version";
        public const string _VERSIONS_VERSION_NAME      = "name";
        public const string _VERSIONS_VERSION_VERSION   = "version";
        public const string _VERSIONS_VERSION_FILENAME  = "filename";
        public const string _VERSIONS_VERSION_SIZE      = "size";
        public const string _VERSIONS_VERSION_REQUIRED  = "requiredVersion";
        #endregion
        #endregion

        #region [Updated Image DB Column Name ] 
        public const string _IMAGES                             = "Images";
        public const string _IMAGES_SERVERTIMES                 = "ServerTimes";
        public const string _IMAGES_SERVERTIMES_SERVERTIME      = "ServerTime";
        public const string _IMAGES_IMAGE                       = "Image";
        public const string _IMAGES_IMAGE_TYPE                  = "Type";
        public const string _IMAGES_IMAGE_THEME                 = "Theme";
        public const string _IMAGES_IMAGE_CATEGORY              = "Category";
        public const string _IMAGES_IMAGE_FILENAME              = "Filename";
        public const string _IMAGES_IMAGE_MODIFIEDDATE          = "ModifiedDate";
        #endregion


        #region [ Config DB  ]  - Column Name
        /// <summary>
        /// Column names of a configuration row: an ID, a name, a description and the stored object.
        /// </summary>
        public const string _CONFIG_DB_COL_ID = "ID";
        public const string _CONFIG_DB_COL_NAME = "Name";
        public const string _CONFIG_DB_COL_DESC = "Description";
        public const string _CONFIG_DB_COL_OBJECT = "Object";
        #endregion

        #region [ DataList  ]  - Column Name
        public const string _DATA_COLUMNLIST_CHECK = "CHECK";
        public const string _DATA_COLUMNLIST_COLUMN_NAME = "COLUMN_NAME";
        public const string _DATA_COLUMNLIST_COLUMN_ALIAS = "COLUMN_ALIAS";
        public const string _DATA_COLUMNLIST_DATA_TYPE = "DATA_TYPE";
        public const string _DATA_COLUMNLIST_DATA_BASE = "BASE";
        public const string _DATA_COLUMNLIST_DATA_SERIES = "SERIES";
        public const string _DATA_COLUMNLIST_DATA_VALUE = "VALUE";
        public const string _DATA_COLUMNLIST_DATA_STORED_INDEX = "CurrentStoredIndex";
        public const string _DATA_COLUMNLIST_EVENTCOLUMN = "EventColumn";
        public const string _DATA_COLUMNLIST_SOURCECOLUMN = "SourceColumn";


        #endregion
    }
}
