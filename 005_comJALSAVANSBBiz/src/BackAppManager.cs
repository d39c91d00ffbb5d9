/*
 * Singleton that prepares the client's local state in two stages and holds the settings, paths and
 * login data that other classes read through GetInstance. Init creates or reads the settings and
 * preference files and sets the log folder, and LoadSettingManager then picks AppSettingsM.xml for
 * MANAGER mode and AppSettingsV.xml otherwise. After login, InitAfterLogin starts ComHelper and
 * builds a per-server folder name from its host and port. It then seeds per-server sync keys,
 * points DBHelper and ImageHelper at folders under that name, and starts one config synchronizer
 * and one image synchronizer. Those synchronizers read SettingManager, PreferenceManager and
 * CurrentServerNamePath back from this instance, so these must be set first.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.Framework.Configuration;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.Utility;
using System.Data;
using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.ConfigDB;

namespace com.JALSAVAN.SB.Biz
{
    public class BackAppManager : com.JALSAVAN.Framework.Worker.BackgroundStaticWorker
    {
        #region Constants 
        /// <summary>
        /// These are the worker intervals handed to each worker's Interval. ConfigSynchronizer
        /// doubles its interval of 10 into the 20 it subtracts as seconds when it computes a sync
        /// window.
        /// </summary>
        public const int _BACKMANAGER_INTERVAL = 5;
        public const int _CONFIG_SYNC_INTERVAL = 10;
        public const int _IMAGE_SYNC_INTERVAL = 20;
        #endregion

        #region Members
        private ConfigSynchronizer configSynchronizer;
        private ImageSynchronizer imageSynchronizer;
        private OPERATOR_MODE operatorMode;
        private bool isConnectedServer;
        #endregion

        #region Properties
        public OPERATOR_MODE OperatorMode 
        {
            get { return operatorMode; }
            set { operatorMode = value; }
        }
        public LicenseData LicenseData { get; set; }
        public bool IsConnectedServer 
        {
            get { return isConnectedServer; }
            set { isConnectedServer = value; } 
        }
        #endregion

        #region AppConfigManager
        public AppConfigManager SettingManager { get; set; }
        public AppConfigManager PreferenceManager { get; set; }
        #endregion

        #region Logger
        public LogManager MainLogManager { get; set; }
        #endregion

        #region Path
        public string ProductMainPath { get; private set; }
        public string ProductAppDataPath { get; private set; }
        public string CurrentServerNamePath { get; private set; }
        #endregion

        #region Constructors
        /// <summary>
        /// Created during type initialization. GetInstance returns this object, and the
        /// synchronizers and ImageHelper reach settings and paths through it.
        /// </summary>
        private static BackAppManager thisInstance = new BackAppManager();

        public static BackAppManager GetInstance()
        {
            return thisInstance;
        }

        /// <summary>
        /// Both paths are copied from ProductInfo here and have private setters. IsConnectedServer
        /// starts false, and LicenseData starts as a new LicenseData.
        /// </summary>
        public BackAppManager()
        {
            LicenseData = new LicenseData();

            this.isConnectedServer = false;

            this.ProductMainPath = ProductInfo.ProductMainPath;
            this.ProductAppDataPath = ProductInfo.ProductAppDataPath;

            this.Interval = _BACKMANAGER_INTERVAL;
        }
        #endregion

        #region Initialize Method
        /// <summary>
        /// Must run before LoadSettingManager and InitAfterLogin. It makes sure both settings files
        /// exist and assigns SettingManager and PreferenceManager, which the later steps
        /// dereference.
        /// </summary>
        public void Init()
        {
            InitSettingManager();
            InitPreferenceManager();

            LogManager.LogPath = ProductAppDataPath + "\\" + "Log";
        }

        /// <summary>
        /// The order matters here. ComHelper must be started before its Hostname and Port form
        /// CurrentServerNamePath; for example, host srv01 and port 18192 give srv01-18192. That
        /// name must exist before the helpers build keys such as
        /// SERVER.srv01-18192.Config.&lt;type&gt; and local folders under it. Each helper is
        /// initialized before its synchronizer, because the synchronizer's Init loads from the
        /// helper right away.
        /// </summary>
        public void InitAfterLogin()
        {
            ComHelper.GetInstance().Start();

            CurrentServerNamePath = ComHelper.Hostname + "-" + ComHelper.Port.ToString();

            InitConfigHelper();
            InitConfigSynchronizer();

            InitImageHelper();
            InitImageSynchronizer();
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Left empty, so this worker does no periodic work of its own; the polling happens in the
        /// two synchronizers.
        /// </summary>
        protected override void ThreadMethod()
        {
        }
        #endregion

        #region Initialize CommonManager

        /// <summary>
        /// Writes default settings for both mode files when they are missing, then takes
        /// AppConfigManager.DefaultSettingManager. Which file that manager actually reads is set
        /// later by LoadSettingManager.
        /// </summary>
        private void InitSettingManager()
        {
            InitSettingManager(ProductAppDataPath + "\\" + "AppSettingsM.xml", false);
            InitSettingManager(ProductAppDataPath + "\\" + "AppSettingsV.xml", false);

            SettingManager = AppConfigManager.DefaultSettingManager;
        }

        /// <summary>
        /// Creates the app data folder first so that Save has somewhere to write. An existing file
        /// is left as it is unless isForce is true, in which case every listed key is written back
        /// to its default.
        /// </summary>
        private void InitSettingManager(string settingFilePath, bool isForce)
        {
            if (!Directory.Exists(ProductAppDataPath))
               Directory.CreateDirectory(ProductAppDataPath);

            if (!File.Exists(settingFilePath) || isForce)
            {
                AppConfigManager am = new AppConfigManager();
                am.SettingFile = settingFilePath;
                
                // common
                am.SetValue("Connection.Host", "");
                am.SetValue("Connection.Port", "18192");
                am.SetValue("Connection.Save", "True");
                am.SetValue("User.LoginID", "admin");
                am.SetValue("User.LoginPW", "");
                am.SetValue("User.Save", "False");
                am.SetValue("Language", "en-US");
                am.SetValue("ImageSyncLastTime.Common", "2013-01-01 12:00:00");
                am.SetValue("ImageSyncLastTime.Theme", "2013-01-01 12:00:00");
                am.SetValue("ImageSyncLastTime.ViewThumb", "2013-01-01 12:00:00");

                // log
                am.SetValue("Log.LogEnable", "True");
                am.SetValue("Log.LogName", "Log");
                am.SetValue("Log.LogLevel", "ERROR");
                am.SetValue("Log.LogTerm", "DAY");
                am.Save();
            }
        }

        /// <summary>
        /// Switches SettingManager to the file for the current OperatorMode, so OperatorMode must
        /// be set before this call. If loading fails, the file is rewritten with defaults and
        /// loaded once more. LogManager.LoadSettingValue runs only after a file is in place.
        /// </summary>
        public void LoadSettingManager()
        {
            SettingManager.SettingFile = BackAppManager.GetInstance().ProductAppDataPath + "\\" + (this.OperatorMode == OPERATOR_MODE.MANAGER ? "AppSettingsM.xml" : "AppSettingsV.xml");

            SettingManager.Load();

            if (!SettingManager.IsSettingLoaded)
            {
                InitSettingManager(SettingManager.SettingFile, true);
                SettingManager.Load();
            }
            LogManager.LoadSettingValue();
        }

        /// <summary>
        /// The preference file lives under ProductMainPath, not under app data. It supplies
        /// Config.LocalPath and the LocalImage values used later.
        /// </summary>
        private void InitPreferenceManager()
        {
            PreferenceManager = new AppConfigManager();
            PreferenceManager.SettingFile = ProductMainPath + "\\" + "AppPreference.xml";

            PreferenceManager.Load();
        }
        #endregion

        #region CONFIG Method
        /// <summary>
        /// For each CONFIG_TYPE that has no Config.&lt;type&gt; key for this server, adds one
        /// holding _SERVER_SYNC_INIT_VALUE, so ConfigSynchronizer.Init finds a value for every
        /// type. Values that already exist hold the last server time and are kept.
        /// </summary>
        private void InitConfigHelper()
        {
            // Setting 정보에 해당 서버명으로 설정이 되어잇지 않는 경우 처리
            foreach (CONFIG_TYPE i in Enum.GetValues(typeof(CONFIG_TYPE)))
            {
                if (this.SettingManager.GetValue("SERVER." + CurrentServerNamePath + ".Config." + i.ToString()) == null)
                {
                    this.SettingManager.SetValue("SERVER." + CurrentServerNamePath + ".Config." + i.ToString(), _SERVER_SYNC_INIT_VALUE);
                }
            }
            // The trailing backslash matters. DBHelper's folder becomes <app data>\<server
            // name>\<Config.LocalPath>\, so stored config is kept separately per server, and
            // DBHelper.Init runs only once this path is set.
            DBHelper.LocalPath = this.ProductAppDataPath + "\\" + this.CurrentServerNamePath + "\\" + this.PreferenceManager.GetValue("Config.LocalPath").ToString() + "\\";
            DBHelper.Init();
        }

        /// <summary>
        /// Interval is assigned again after the constructor, which already sets the same value.
        /// Init loads every config type locally and then starts the worker.
        /// </summary>
        private void InitConfigSynchronizer()
        {
            configSynchronizer = new ConfigSynchronizer();
            configSynchronizer.Interval = _CONFIG_SYNC_INTERVAL;
            configSynchronizer.Init();
        }

        private void DestroySynchronizer()
        {
            if (configSynchronizer != null)
            {
                configSynchronizer.Stop();
                configSynchronizer = null;
            }
        }

        /// <summary>
        /// Passes straight through to the synchronizer, so it can be called only after
        /// InitAfterLogin; before that, configSynchronizer is null.
        /// </summary>
        public void LoadConfigItem(CONFIG_TYPE configType)
        {
            this.configSynchronizer.LoadConfigItem(configType);
        }
        #endregion

        #region IMAGE Method
        /// <summary>
        /// Seeds the three per-server image sync times when they are absent, so
        /// ImageHelper.GetLastSyncDatetime, which calls ToString on the value, finds one for each
        /// IMAGE_TYPE. The seed, 2012-01-01 12:00:00, is earlier than the defaults written into new
        /// settings files.
        /// </summary>
        private void InitImageHelper()
        {
            if (this.SettingManager.GetValue("SERVER." + CurrentServerNamePath + ".ImageSyncLastTime.Common") == null)
            {
                this.SettingManager.SetValue("SERVER." + CurrentServerNamePath + ".ImageSyncLastTime.Common", "2012-01-01 12:00:00");
            }
            if (this.SettingManager.GetValue("SERVER." + CurrentServerNamePath + ".ImageSyncLastTime.Theme") == null)
            {
                this.SettingManager.SetValue("SERVER." + CurrentServerNamePath + ".ImageSyncLastTime.Theme", "2012-01-01 12:00:00");
            }
            if (this.SettingManager.GetValue("SERVER." + CurrentServerNamePath + ".ImageSyncLastTime.ViewThumb") == null)
            {
                this.SettingManager.SetValue("SERVER." + CurrentServerNamePath + ".ImageSyncLastTime.ViewThumb", "2012-01-01 12:00:00");
            }

            // Images go under <app data>\<server name>\<LocalImage.LocalPath>\. ImageHelper
            // appends type and category folder names directly to this path, relying on the
            // trailing backslash.
            ImageHelper.LocalPath = this.ProductAppDataPath + "\\" + this.CurrentServerNamePath + "\\" + this.PreferenceManager.GetValue("LocalImage.LocalPath").ToString() + "\\";
            ImageHelper.Init();
        }

        private void InitImageSynchronizer()
        {
            imageSynchronizer = new ImageSynchronizer();
            imageSynchronizer.Interval = _IMAGE_SYNC_INTERVAL;
            imageSynchronizer.Init();
        }

        private void DestroyImageSynchronizer()
        {
            if (imageSynchronizer != null)
            {
                imageSynchronizer.Stop();
                imageSynchronizer = null;
            }
        }

        /// <summary>
        /// Follows the same rule as LoadConfigItem: imageSynchronizer exists only after
        /// InitAfterLogin has run.
        /// </summary>
        public void LoadImage(string imageType)
        {
            this.imageSynchronizer.LoadImage(imageType);
        }

        #endregion
    }
}
