/*
 * Gathers shared enums and string constants used across the program: operator and action modes,
 * adapter, config, dataset, value and display types, user roles, and fixed file names, program
 * names and server formats. It holds no state or logic. Other code reads these members by name, so
 * changing a value changes every place that compares against it, while renaming a member does not.
 */
namespace com.JALSAVAN.SB.Common
{
    public class CodeLib
    {
        public enum OPERATOR_MODE { VIEWER, MANAGER }

        public enum ACTION_MODE { LIST, GET, CREATE, UPDATE, DELETE };
        
        public enum ADAPTER_TYPE { DBMS, WEB, SNMP };

        public enum CONFIG_TYPE { User, Adapter, Dataset, Template, View, ViewMap, Tag, SwitchView };

        public enum DATASET_TYPE { DATA, EVENT };

        /// <summary>
        /// The explicit values mean that casting a role to int gives 10, 20, 30 or 90 rather than 0
        /// to 3, so any code that keeps or compares the number depends on these exact values.
        /// </summary>
        public enum USER_ROLE { ADMIN = 10, OPERATOR = 20, USER = 30, EVERYONE = 90 };

        public enum VALUE_TYPE { STRING, INTEGER, DOUBLE, POSITION, SIZE, COLOR, FONT, IMAGE, COLLECTION };

        public enum DISPLAY_TYPE { TEXT, PASSWORD, COMBOBOX, POSITION, SIZE, COLOR, FONT, IMAGE, COLLECTION };

        //**********************************************************
        // 여기아래 파일이름들은 오로지 repository 디렉터리에 있는 파일에만 적용된다.
        public const string _APP_CODE_FILENAME = "AppCodes.xml";
        public const string _APP_VERSION_FILENAME = "AppVersion.xml";
        public const string _APP_LANGUAGE_FILENAME = "AppLanguage.xml";

        // 여기아래 파일이름들은 오로지 config_home 위치에 존재하는 파일에만 적용된다.
        public const string _APP_CONFIG_FILENAME = "AppSettings.xml";
        public const string _APP_CONFIG_FILENAME_M = "AppSettingsM.xml";
        public const string _APP_CONFIG_FILENAME_V = "AppSettingsV.xml";

        // 여기아래 파일이름들은 config_home 위치와 repository 위치 둘다에 존재한다.
        public const string _APP_PREFERENCE_FILENAME = "AppPreference.xml";

        public const string _APP_PRODUCT_NAME = "BizualBuilder";
        public const string _APP_MANAGER_PROGRAM = "BizualBuilder Manager.exe";
        public const string _APP_VIEWER_PROGRAM = "BizualBuilder Viewer.exe";        
        public const string _APP_UPDATE_PROGRAM = "BizualBuilder Updater.exe";
        public const string _APP_BUILDERBACK_NAME = "BuilderPack";
        public const string _APP_BUILDERBACK_EXTENSION = "bpk";
        public const string _APP_BUILDERBACK_DATAFILE = "pack.data";
        public const string _CONFIG_XMLVERSION = "201403110";
        public const string _SERVER_DATETIME_FORMAT = "yyyyMMddHHmmss";
        /// <summary>
        /// This value is written in the 14-digit _SERVER_DATETIME_FORMAT layout, so it parses with
        /// that format string.
        /// </summary>
        public const string _SERVER_SYNC_INIT_VALUE = "20120101120000";

        public const string _SERVER_DATA_CLIENT_VERSION = "ClientVersion";
        public const string _TEMPORARY_OBJECT_ID = "TemporaryObjectID";
    }
}
