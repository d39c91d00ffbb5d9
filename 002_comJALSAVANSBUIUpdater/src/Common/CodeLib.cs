/*
 * Gathers shared constants for the updater: the file names of the application's XML settings files
 * and of the updater executable, plus enum codes for adapters, configuration kinds, dataset kinds,
 * display and value kinds, CRUD actions, operator modes and user roles. Everything is a constant
 * or a nested enum, so nothing here needs an instance or holds state.
 */
using System;
using System.Windows;


namespace com.JALSAVAN.SB.UI.Updater.Common
{
    public class CodeLib
    {
        #region [Common File Name] 

        public const string _APP_CODE_FILENAME = "AppCodes.xml";
        public const string _APP_VERSION_FILENAME = "AppVersion.xml";
        public const string _APP_LANGUAGE_FILENAME = "AppLanguage.xml";
        public const string _APP_CONFIG_FILENAME = "AppSettings.xml";
        public const string _APP_CONFIG_FILENAME_M = "AppSettingsM.xml";
        public const string _APP_CONFIG_FILENAME_V = "AppSettingsV.xml";
        public const string _APP_PREFERENCE_FILENAME = "AppPreference.xml";
        public const string _APP_UPDATE_PROGRAM = "com.JALSAVAN.SB.UI.Updater.exe";


        #endregion
    
        #region [ Program Code - Type ] 

        /// <summary>
        /// Adapter Type
        /// </summary>
        public enum ADAPTER_TYPE
        {
            /// <summary>
            /// Members here carry explicit numbers, so reordering them leaves each stored value
            /// unchanged.
            /// </summary>
            DBMS = 0,
            WEB = 1
        }
        /// <summary>
        /// Config Management Type
        /// </summary>
        public enum CONFIG_TYPE
        {
            /// <summary>
            /// Only User is pinned to 0; the rest take 1 through 7 in declaration order, so
            /// inserting a member in the middle renumbers every later one.
            /// </summary>
            User = 0,
            Adapter,
            Dataset,
            Template,
            View,
            ViewMap,
            Tag,
            SwitchView
        }
        /// <summary>
        /// Dataset Definition Type
        /// </summary>
        public enum DATASET_TYPE
        {
            DATA = 0,
            EVENT = 1
        }
        /// <summary>
        /// Display Type
        /// </summary>
        public enum DISPLAY_TYPE
        {
            TEXT = 0,
            PASSWORD = 1,
            COMBOBOX = 2,
            POSITION = 3,
            SIZE = 4,
            COLOR = 5,
            FONT = 6,
            IMAGE = 7,
            COLLECTION = 8
        }
        /// <summary>
        /// Operation Type
        /// </summary>
        public enum ACTION_MODE
        {
            LIST = 0,
            GET = 1,
            CREATE = 2,
            UPDATE = 3,
            DELETE = 4
        }
        public enum OPERATOR_MODE
        { 
            VIEWER = 0,
            MANAGER = 1
        }
        /// <summary>
        /// Value(값) Type
        /// </summary>
        public enum VALUE_TYPE
        {
            /// <summary>
            /// POSITION through COLLECTION use the same numbers, 3 to 8, as the matching
            /// DISPLAY_TYPE members.
            /// </summary>
            STRING = 0,
            INTEGER = 1,
            DOUBLE = 2,
            POSITION = 3,
            SIZE = 4,
            COLOR = 5,
            FONT = 6,
            IMAGE = 7,
            COLLECTION = 8
        }  
        public enum USER_ROLE
        {
            ADMIN = 10,
            OPERATOR = 20,
            USER = 30,
            EVERYONE = 90
        };
        #endregion
    }
}
