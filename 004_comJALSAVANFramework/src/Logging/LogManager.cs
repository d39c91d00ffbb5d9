#region Comment

// ----------------------------------------------------------------
//
// 파일 이름 : LogManager.cs
// 파일 용도 : 시스템 동작 로깅을 위한 LogManager 클래스 모듈
// 이    력 : 2009.09.21 - 최초 작성
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Text;
using com.JALSAVAN.Framework.Configuration;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.Framework.Worker;

namespace com.JALSAVAN.Framework.Logging
{
    /// <summary>
    /// Singleton logger that formats messages on the caller's thread and queues them, while its own
    /// worker thread appends the queued text to the current log file every _LOGMANAGER_INTERVAL.
    /// </summary>
    public class LogManager : BackgroundStaticWorker
    {
        #region " Public Member Constants "

        // 로그매니져의 쓰레드 동작 인터벌
        public const int _LOGMANAGER_INTERVAL = 5;

        /// <summary>
        /// 로그레벨 옵션
        /// - 로그레벨은 옵션 수치가 낮을수록 중요도가 높은(중요한) 로그입니다.
        /// - 메시지는 하위 옵션으로 설정된 로그레벨까지를 출력함.
        /// </summary>
        public enum LOG_LEVEL
        {
            // 치명적으로 중요한 로그 (앱 환결 설정 파일을 읽지못하였을때 등등)
            ERROR = 10

            ,   // 중요한 로그 (앱 환결 설정 파일을 읽지못하였을때 등등)
            /// <summary>
            /// Lower numbers are more important: a message is written only when its value is less
            /// than or equal to the configured LogLevel.
            /// </summary>
            WARNING = 20

            ,   // 일반 로그
            INFORMATION = 30

            ,   // 디버그성 로그 (서브루틴 시작/종료 등등)
            DEBUG = 80

            ,   // 화면 콘솔용
            /// <summary>
            /// CONSOLE is the highest value, so a CONSOLE LogLevel lets every level through, and
            /// those messages are written to the console instead of queued for the file.
            /// </summary>
            CONSOLE = 90
        }

        /// <summary>
        /// Chooses the date format that ends the file name, so one file collects a day, a month or
        /// a year of messages.
        /// </summary>
        public enum LOG_TERM
        {
            // 로그파일의 저장주기를 하루로 설정합니다. ex) 20090811.log
            DAY = 0

            ,   // 로그파일의 저장주기를 한달로 설정합니다. ex) 200908.log
            MONTH = 1

            ,   // 로그파일의 저장주기를 1년으로 설정합니다. ex) 2009.log
            YEAR = 2
        }

        #endregion " Public Member Constants "

        #region " Private Member Constants "

        private const string SETTING_SECTION = "Log";
        private const string SETTING_SECTION_LogEnable = "LogEnable";
        private const string SETTING_SECTION_LogName = "LogName";
        private const string SETTING_SECTION_LogLevel = "LogLevel";
        private const string SETTING_SECTION_LogTerm = "LogTerm";

        #endregion " Private Member Constants "

        #region " Private Member Variable "

        #region " Static "

        /// <summary>
        /// Creating the instance here runs the constructor, which starts the worker thread as soon
        /// as the class is first touched.
        /// </summary>
        private static LogManager thisInstance = new LogManager();

        #endregion " Static "

        // 로그 출력 상태 ( 미출력 : false, 출력 : true )
        private static bool enableLog = false;

        // 파일 로그로 출력시 파일명
        private static string logFileName = null;

        // 파일 로그 출력시 파일의 경로를 포함한 풀경로 (내부 로직으로 자동 생성됨)
        private static string logFilePath = null;

        // 로그를 쓸 때 로그파일에 저장을 하지 않고 Queue에 들어갔다 LogManager에서 따로 꺼내어 로그파일로 쓰는 역할
        private static Queue logQueue;

        #endregion " Private Member Variable "

        #region " Singleton "

        /// <summary>
        /// Defaults are assigned before LoadSettingValue so they remain in effect when the settings
        /// file is missing or holds bad values.
        /// </summary>
        static LogManager()
        {
            try
            {
                // 잘못 입력된 경로 설정으로 인한 로그 출력 불능 처리
                LogPath = AppDomain.CurrentDomain.BaseDirectory + "\\Log";

                // 기본 로그 레벨 설정
                LogLevel = LogManager.LOG_LEVEL.ERROR;

                // 기본 로그파일 저장주기 설정
                LogTerm = LOG_TERM.DAY;
                // Only assigned here; nothing reads StoredTerm.
                StoredTerm = 0;

                // The queue is created before LoadSettingValue, so a log call made while the
                // settings are read still finds a queue to write to.
                logQueue = Queue.Synchronized(new Queue());

                LoadSettingValue();
            }
            catch (Exception e)
            {
                // This goes back through the same queue, so it reaches the file only if enableLog
                // was already set and the queue exists.
                WriteDebug(e.ToString());
            }
        }

        public LogManager()
        {
            // 기본 로그매니져의 쓰레드 동작 인터벌 설정
            this.Interval = _LOGMANAGER_INTERVAL;

            // 로그매니져 동작 시작
            this.Start();
        }

        public static LogManager GetInstance()
        {
            return thisInstance;
        }

        #endregion " Singleton "

        #region " Public Properties "

        public static bool LogEnable
        {
            get { return enableLog; }
            set { enableLog = value; }
        }

        public static string LogPath
        {
            get; set;
        }

        public static LOG_LEVEL LogLevel
        {
            get; set;
        }

        public static LOG_TERM LogTerm
        {
            get; set;
        }

        public static int StoredTerm
        {
            get; set;
        }

        #endregion " Public Properties "

        #region " Public Methods "

        #region " Static "

        /// <summary>
        /// 로그관련 설정값을 AppSettings.xml로부터 읽어서 프로퍼티에 셋팅한다.
        /// </summary>
        public static void LoadSettingValue()
        {
            // When the settings file did not load, every value keeps its default and logging stays
            // disabled.
            if (AppConfigManager.DefaultSettingManager.IsSettingLoaded)
            {
                // Expects a "Log" section with LogEnable, LogName, LogLevel and LogTerm children;
                // a missing key throws here, and the static constructor catches it.
                SettingCollection setting = (SettingCollection)((Setting)AppConfigManager.DefaultSettingManager.Settings[SETTING_SECTION]).Value;

                // LogEnable
                string _LogEnable = ((Setting)setting[SETTING_SECTION_LogEnable]).Value.ToString();
                if (_LogEnable != null)
                {
                    try
                    {
                        // The comparison ignores case, so "true", "True" and "TRUE" all enable
                        // logging; any other text disables it.
                        if (_LogEnable.ToUpper() == Boolean.TrueString.ToUpper())
                        {
                            enableLog = true;
                        }
                        else
                        {
                            enableLog = false;
                        }
                    }
                    catch
                    {}
                }

                // LogName
                logFileName = ((Setting)setting[SETTING_SECTION_LogName]).Value.ToString();
                // The directory is created only when logging is enabled; if it cannot be created,
                // logging is switched off instead of failing later.
                if (logFileName != null && enableLog)
                {
                    try
                    {
                        DirectoryInfo logDir = new DirectoryInfo(LogPath);
                        if (!logDir.Exists)
                        {
                            logDir.Create();
                        }
                    }
                    catch
                    {
                        enableLog = false;
                    }
                }

                // LogLevel
                string _LogLevel = ((Setting)setting[SETTING_SECTION_LogLevel]).Value.ToString();
                if (_LogLevel != null)
                {
                    try
                    {
                        // Accepts either a name such as "DEBUG" or a number such as "80"; text
                        // that cannot be parsed keeps the previous level.
                        LogLevel = (LOG_LEVEL)Enum.Parse(typeof(LOG_LEVEL), _LogLevel);
                    }
                    catch
                    {}
                }

                // LogTerm
                string _LogTerm = ((Setting)setting[SETTING_SECTION_LogTerm]).Value.ToString();
                if (_LogTerm != null)
                {
                    try
                    {
                        LogTerm = (LOG_TERM)Enum.Parse(typeof(LOG_TERM), _LogTerm);
                    }
                    catch
                    {}
                }
            }
        }

        public static void WriteLog(LOG_LEVEL level, string msg)
        {
            WriteLog2Queue(level, LogManager.LogTerm, msg);
        }

        public static void WriteException(Exception ex)
        {
            string exceptionString = "[" + ex.Source + "] " + ex.ToString();

            WriteLog2Queue(LOG_LEVEL.ERROR, LogManager.LogTerm, exceptionString);
        }

        public static void WriteError(string msg)
        {
            WriteLog2Queue(LOG_LEVEL.ERROR, LogManager.LogTerm, msg);
        }

        public static void WriteWarning(string msg)
        {
            WriteLog2Queue(LOG_LEVEL.WARNING, LogManager.LogTerm, msg);
        }

        public static void WriteInfo(string msg)
        {
            WriteLog2Queue(LOG_LEVEL.INFORMATION, LogManager.LogTerm, msg);
        }

        public static void WriteDebug(string msg)
        {
            WriteLog2Queue(LOG_LEVEL.DEBUG, LogManager.LogTerm, msg);
        }

        public static void WriteConsole(string msg)
        {
            WriteLog2Queue(LOG_LEVEL.CONSOLE, LogManager.LogTerm, msg);
        }

        #endregion " Static "

        #endregion " Public Methods "

        #region " Private Methods "

        #region " Static "

        private static void WriteLog2Queue(LOG_LEVEL level, LOG_TERM term, string msg)
        {
            // Skips two frames (this method and the public Write* wrapper) so the caller of
            // WriteInfo etc. is recorded; calling this method another way would record the wrong
            // method.
            StackFrame frame = new StackFrame(2);

            string logMetaInfo = String.Format("[{0}]\t{1}\t{2}.{3}", DateTime.Now, level.ToString(), frame.GetMethod().DeclaringType.FullName, frame.GetMethod().Name);

            // enableLog is checked first, so nothing is formatted into a message or queued while
            // logging is off.
            if (enableLog && Convert.ToInt32(level) <= Convert.ToInt32(LogLevel))
            {
                string logMessage = logMetaInfo + " - " + msg;

                // OS 콘솔로 출력 설정이 되어있지 않은 경우는 쓰레드 백그라운드로 베스트 Effort 쓰기를 한다. (로그파일은 라인 배정을 하지 않기 때문에 순서가 엉킨다.)
                if (LogLevel != LOG_LEVEL.CONSOLE)
                {
                    // OS 콘솔로 출력 설정이 되어있는 메시지를 파일로 쓰려는 경우는 무시한다.
                    if (level == LOG_LEVEL.CONSOLE)
                    { return; }

                    // The path is rebuilt on every call, so at a date change later messages go to
                    // the new file; the worker writes everything still queued to whichever path
                    // was set last.
                    logFilePath = LogPath + "\\" + logFileName;

                    switch (term)
                    {
                        case LOG_TERM.DAY:
                            logFilePath += DateTime.Now.ToString("yyyyMMdd") + ".log";
                            break;
                        case LOG_TERM.MONTH:
                            logFilePath += DateTime.Now.ToString("yyyyMM") + ".log";
                            break;
                        case LOG_TERM.YEAR:
                            logFilePath += DateTime.Now.ToString("yyyy") + ".log";
                            break;
                    }

                    // 파일을 쓸 디렉토리가 없으면 만든다.
                    DirectoryInfo logDir = new DirectoryInfo(LogPath);
                    if (!logDir.Exists)
                    {
                        logDir.Create();
                    }

                    // 파일을 쓸 파일이 없으면 비워진 파일을 만든다.
                    FileInfo logFile = new FileInfo(logFilePath);
                    // Creates an empty file so it exists before the worker appends to it; the
                    // writer is opened and closed straight away.
                    if (!logFile.Exists)
                    {
                        StreamWriter writer = logFile.CreateText();
                        using (writer) { }
                    }

                    // The blank line added after each message separates entries in the file.
                    LogManager.logQueue.Enqueue(logMessage + "\r\n\r\n");
                }
                else
                {
                    Console.WriteLine(logMessage);
                }
            }
        }

        #endregion " Static "

        #region " Override "

        // 로그매니져 쓰레드 메소드
        protected override void ThreadMethod()
        {
            // 로그파일을 사용한다고 했을때만

            if (logFilePath != null)
            {
                // Empties the whole queue on each run; logFilePath stays null until the first
                // message is accepted, so an empty queue does nothing.
                while (LogManager.logQueue.Count > 0)
                {
                    // 파일로 쓰는 방식은 시스템 콜을 하기 때문에 파일을 사용하고 난 뒤
                    // 바로 닫아 주어 다른 프로세스가 쓸수 있는 시간을 준다.

                    FileHelper.WriteTextFile(logFilePath, (string) LogManager.logQueue.Dequeue(), Encoding.UTF8, true);
                }
            }
        }

        #endregion " Override "

        #endregion " Private Methods "
    }
}
