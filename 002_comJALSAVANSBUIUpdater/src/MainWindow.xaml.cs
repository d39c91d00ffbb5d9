/*
 * Performs the update. The constructor reads the target program's process name, version, remote
 * version file URL and the programs to check from the command line, and Window_Loaded then runs
 * InitThis and StartUpdate in that order. InitThis fetches XML from the server and fills
 * updateVersions and actionMode, choosing a newer updater package over the target's package.
 * StartUpdate stops or warns about running programs and calls DonwLoadStart. Its asynchronous
 * completion handler either starts a separate extractor with the package or unpacks the package
 * into the application folder, moves to the next queued item, and finally restarts the target.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Data;
using System.Reflection;
using System.Diagnostics;
using com.JALSAVAN.SB.UI.Updater.Common;
using com.JALSAVAN.SB.UI.Updater.Common.Naming;
using System.Windows.Threading;
using System.Threading;
using System.Net;
using System.ComponentModel;
using System.Net.Security;
using ICSharpCode.SharpZipLib.Zip;
using com.JALSAVAN.SB.UI.Updater.Language;

namespace com.JALSAVAN.SB.UI.Updater
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Started in Self mode with the current process name, the downloaded package path and
        /// zippedArgument.
        /// </summary>
        public const string _UPDATE_EXTRACTOR = "com.JALSAVAN.SB.UI.UpdateExtractor.exe";
        /// <summary>
        /// Fetched from the same server directory as the remote version file, to check whether the
        /// updater itself is out of date.
        /// </summary>
        public const string _UPDATER_XML = "Updater.xml";

        #region [ Variable ] - Mode/CheckList/Process/Version/..
        public enum Mode
        {
            Self,
            Other
        }

        /// <summary>
        /// Stays Other unless InitThis finds a newer updater; in that case the completion handler
        /// launches the extractor instead of unpacking.
        /// </summary>
        private Mode actionMode = Mode.Other;

        /// <summary>
        /// Name of the target program; StartUpdate strips ".exe" from it, and the completion
        /// handler appends ".exe" again to restart it.
        /// </summary>
        private string preAppProcess;
        /// <summary>
        /// Command-line entries from index 4 onward; if any of them is running, the user is told to
        /// close it.
        /// </summary>
        private List<string> appCheckTargetList = new List<string>();
        private string localVersion;
        private string remoteVersionFile;
        /// <summary>
        /// Everything before the last '/' of remoteVersionFile; package files and Updater.xml are
        /// fetched relative to it.
        /// </summary>
        private string remoteVersionDir;

        private DataSet remoteVersionDataSet;
        /// <summary>
        /// Queue of packages to download; InitThis puts at most one item in it, taken from the
        /// first row of the fetched table.
        /// </summary>
        private List<VersionItem> updateVersions;
        /// <summary>
        /// Position in updateVersions of the package being processed, advanced after each
        /// successful extraction.
        /// </summary>
        private int updateIndex = 0;

        /// <summary>
        /// All command-line arguments after the program path, joined with commas, GZip-compressed
        /// and base-64 encoded, then passed on to the extractor.
        /// </summary>
        private string zippedArgument;

        private Version appVersion;

        private MainViewModel mainViewMode;
        #endregion

        #region [ Constructor ] - MainWindow
        public MainWindow()
        {
            InitializeComponent();

            mainViewMode = new MainViewModel();
            this.DataContext = mainViewMode;

            #region [ Argument ] - Analysis proceess argument for Self or Updater

            // When arguments are present, entries 1 to 3 are required: the process name, the local
            // version and the version file URL. For example, "a/b/Version.xml" gives a
            // remoteVersionDir of "a/b".
            string[] args = Environment.GetCommandLineArgs();
            if (args != null && args.Length > 1)
            {
                preAppProcess = args[1];
                localVersion = args[2];
                remoteVersionFile = args[3]; 
                remoteVersionDir = remoteVersionFile.Substring(0, remoteVersionFile.LastIndexOf("/"));
                if (args.Length > 4)
                {
                    for(int i=4; i<args.Length; i++)
                    {
                        appCheckTargetList.Add(args[i]);
                    }
                }
            }
            else
            {
                // Without arguments, fixed defaults are used, and args is rebuilt from them so the
                // joining below produces a string of the same shape.
                preAppProcess = @"BizualBuilder Manager";
                localVersion = @"1.0.13.1110";
                remoteVersionFile = @"http://updates.example:8080/SBServerEngine/datafiles/Update/Version.xml";
                remoteVersionDir = remoteVersionFile.Substring(0, remoteVersionFile.LastIndexOf("/"));

                appCheckTargetList.Add("BizualBuilder Manager.exe");
                appCheckTargetList.Add("BizualBuilder Viewer.exe");

                args = new string[] { args[0], preAppProcess, localVersion, remoteVersionFile, appCheckTargetList[0], appCheckTargetList[1] };
            }

            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < args.Length; i++)
            {
                sb.Append("," + args[i]);
            }
            // Each argument is prefixed with a comma, and Substring(1) drops the first comma, so
            // "P", "1.0" and "a/b/V.xml" become "P,1.0,a/b/V.xml". The loop starts at 1 to skip
            // the program path.
            string argument = sb.ToString().Substring(1);

            zippedArgument = TextHelper.CompressGZip(argument);

            #endregion

            txbWaitMessage.Text = Lang.Common_Msg_WaitForComplete;
        }
        #endregion

        #region [ Event Handler ] - Load
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            #region [ Application Version - Client/Self ]

            // The entry assembly's product and title attributes form the window title, and its
            // version is kept in appVersion for the self-update comparison in InitThis. Indexing
            // productAttrs[0] and attrs[0] requires both attributes to be present.
            Assembly myAssebmly = Assembly.GetEntryAssembly();
            Attribute[] productAttrs = Attribute.GetCustomAttributes(myAssebmly, typeof(AssemblyProductAttribute), false);
            string productName = ((AssemblyProductAttribute)productAttrs[0]).Product;


            AssemblyName assemblyName = myAssebmly.GetName();
            appVersion = assemblyName.Version;

            
            Attribute[] attrs = Attribute.GetCustomAttributes(myAssebmly, typeof(AssemblyTitleAttribute), false);
            string appName = ((AssemblyTitleAttribute)attrs[0]).Title;

            this.Title = productName + " " + appName;
            #endregion

            InitThis();
            StartUpdate();
        }
        #endregion

        #region [ Method ] - InitThis
        private void InitThis()
        {
            try
            {
                #region [ Set Remote Server's SSL ]
                // TLS connections are accepted only when certificate validation reports no policy
                // errors.
                ServicePointManager.ServerCertificateValidationCallback += (_, cert, chain, sslPolicyErrors) =>
                    {
                        #region [ Accept only valid certificates ]
                        return sslPolicyErrors == SslPolicyErrors.None;
                        #endregion
                    };
                #endregion

                #region [ Check If it's Self Updating ]
                // Any failure in this block, from the request to parsing the XML or the version,
                // is swallowed, and the normal update below runs instead.
                StringReader re = new StringReader(ComHelper.GetServerResource(remoteVersionDir + @"/" + _UPDATER_XML));
                remoteVersionDataSet = new DataSet();
                remoteVersionDataSet.ReadXml(re);

                //Check - If it's Highter version
                if (remoteVersionDataSet.Tables.Count > 0 && remoteVersionDataSet.Tables[0].Rows.Count > 0
                    && Version.Parse(remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_VERSION].ToString()) > appVersion)
                {
                    updateVersions = new List<VersionItem>();
                    VersionItem item = new VersionItem(remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_NAME].ToString(),
                        remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_VERSION].ToString(),
                        remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_FILENAME].ToString());
                    updateVersions.Add(item);
                    this.mainViewMode.TotalFiles = updateVersions.Count;

                    // Returning here skips fetching the target's version file, so the self-update
                    // package is the only item downloaded.
                    this.actionMode = Mode.Self;
                    return;
                }
                #endregion
            }
            catch
            { 
            }

            try
            {
                #region [ Start App's Updater ]
                // Only the first row of the first table becomes an update item. An empty table
                // throws, and the error is shown in a message box, leaving updateVersions without
                // an item so that DonwLoadStart shuts the application down.
                StringReader re = new StringReader(ComHelper.GetServerResource(remoteVersionFile));

                if (remoteVersionDataSet != null)
                    remoteVersionDataSet.Clear();

                remoteVersionDataSet = new DataSet();
                remoteVersionDataSet.ReadXml(re);

                if (updateVersions != null) updateVersions.Clear();
                updateVersions = new List<VersionItem>();
                VersionItem item = new VersionItem(remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_NAME].ToString(),
                    remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_VERSION].ToString(),
                    remoteVersionDataSet.Tables[0].Rows[0][DBNaming._VERSIONS_VERSION_FILENAME].ToString());
                updateVersions.Add(item);
                this.mainViewMode.TotalFiles = updateVersions.Count;
                #endregion
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message, Lang.Common_Title_Warning, MessageBoxButton.OK);
            }
        } 
	    #endregion

        #region [ Method ] - StartUpdate
        private void StartUpdate()
        {
            // Blocks the UI thread for a second before and after the process checks.
            Thread.Sleep(1000);

            try
            {
                #region [ App. Process Check - CheckList ]
                #region [ Target Process kill - Checking for Self updating ]
                if (preAppProcess != null)
                {
                    // GetProcessesByName expects a name without an extension, hence the ".exe"
                    // removal.
                    preAppProcess = preAppProcess.Replace(".exe", "");

                    Process[] update_ps = Process.GetProcessesByName(preAppProcess);
                    if (update_ps.Length > 0)
                    {
                        for (int i = 0; i < update_ps.Length; i++)
                        {
                            // Each matching process is killed and then waited for, so it has
                            // exited before the download starts.
                            update_ps[i].Kill();
                            update_ps[i].WaitForExit();
                        }
                    }
                }
                #endregion

                #region [ Poup Message and Shutdown for Update ]
                if (appCheckTargetList.Count > 0)
                {
                    foreach (string sArg in appCheckTargetList)
                    {

                        string asset_process_name = null;
                        asset_process_name = sArg.Replace(".exe", "");
                        Process[] asset_process = Process.GetProcessesByName(asset_process_name);
                        if (asset_process.Length > 0)
                        {
                            // For each listed program that is still running, the user is asked to
                            // close it, and confirming with OK shuts this updater down.
                            if (System.Windows.MessageBox.Show(Lang.Common_Msg_PleaseCloseApplicaton + asset_process_name
                                , Lang.Common_Title_Warning, MessageBoxButton.OK) == MessageBoxResult.OK)
                            {
                                Application.Current.Shutdown();
                            }
                        }
                    }
                }
                #endregion
                Thread.Sleep(1000);
                #endregion
            }
            catch
            {
            }
            #region [ Force Paint ]
            // Invoking an empty delegate at Background priority lets the dispatcher process
            // pending higher-priority work, such as rendering, before the download begins.
            Dispatcher.CurrentDispatcher.Invoke(
                    DispatcherPriority.Background,
                    new ThreadStart(delegate
                    {
                    }));
            #endregion

            DonwLoadStart();
        }
        #endregion

        #region [ Method ] - Download version file
        /// <summary>
        /// download remote version file
        /// </summary>
        private void DonwLoadStart()
        {
            // An empty or missing queue, as left by a failed InitThis, ends the application
            // without downloading.
            if (updateVersions == null || updateVersions.Count == 0)
            {
                Application.Current.Shutdown();
                return;
            }

            WebClient webClient = new WebClient();

            webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(webClient_DownloadFileCompleted);
            webClient.DownloadProgressChanged += new DownloadProgressChangedEventHandler(webClient_DownloadProgressChanged);

            // The file is fetched from remoteVersionDir and saved under the same name in the
            // application base directory; progress and completion arrive through the two handlers
            // wired above.
            webClient.DownloadFileAsync(new Uri(remoteVersionDir + @"/" + updateVersions[0].File),
                AppDomain.CurrentDomain.BaseDirectory + "\\" + updateVersions[0].File);
        }
        #endregion

        #region [ Event Handler ] - Download Completed
        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null || e.Cancelled)
            {
                // A failed or cancelled download removes the partial file, reports the error and
                // shuts the application down.
                string partialFile = AppDomain.CurrentDomain.BaseDirectory + "\\" + updateVersions[updateIndex].File;
                if (File.Exists(partialFile))
                {
                    File.Delete(partialFile);
                }
                System.Windows.MessageBox.Show(e.Error != null ? e.Error.Message : "Download cancelled.", Lang.Common_Title_Warning, MessageBoxButton.OK);
                Application.Current.Shutdown();
                return;
            }

            string downloadedZipPath = null;
            #region [ Extracte or run another process ]
            if (actionMode == Mode.Self)
            {
                try
                {
                    #region [ Extract and Run Process[UpdateExtractor.exe] ]
                    downloadedZipPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + updateVersions[0].File;

                    // The extractor receives three quoted arguments: this process's name, the full
                    // path of the downloaded package and zippedArgument.
                    StringBuilder sbArg = new StringBuilder();
                    sbArg.Append(" \"" + Process.GetCurrentProcess().ProcessName + "\"");
                    sbArg.Append(" \"" + downloadedZipPath + "\"");
                    sbArg.Append(" \"" + this.zippedArgument + "\"");
                    string arguments = sbArg.ToString();

                    Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\" + _UPDATE_EXTRACTOR, arguments);
                    #endregion
                }
                catch
                {
                }
            }
            else
            {
                #region [ Extract files in Current Directory ]
                try
                {
                    downloadedZipPath = AppDomain.CurrentDomain.BaseDirectory + "\\" + updateVersions[0].File;

                    FastZip fastZip = new FastZip();
                    // Unpacks the package into the application base directory; on failure the
                    // package is deleted, the error is shown and the application shuts down.
                    fastZip.ExtractZip(downloadedZipPath, AppDomain.CurrentDomain.BaseDirectory, "");

                    Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    if (File.Exists(downloadedZipPath))
                    {
                        File.Delete(downloadedZipPath);
                    }
                    System.Windows.MessageBox.Show(ex.Message, Lang.Common_Title_Warning, MessageBoxButton.OK);
                    Application.Current.Shutdown();
                    return;
                }
                #endregion

                #region [ Post Process ] 
                try
                {
                    #region [ Delete Exctracted Folder(ZipFile) 
                    try
                    {
                        //Update count
                        this.mainViewMode.CompletedFiles++;

                        updateVersions[updateIndex].Completed = @"Completed";

                        // While more items remain, progress is reset to 0 of 100 and the next
                        // download starts. After the last item, the target program is started as
                        // preAppProcess plus ".exe", and the updater exits.
                        if (updateVersions.Count > updateIndex + 1)
                        {
                            this.mainViewMode.ReceivedBytes = 0;
                            this.mainViewMode.TotalBytes = 100;
                            updateIndex++;
                            DonwLoadStart();
                        }
                        else
                        {
                            #region [ App. Process Start ]
                            Thread.Sleep(1000);
                            Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\" + preAppProcess + ".exe");
                            
                            Application.Current.Shutdown();
                            #endregion
                        }
                    }
                    catch
                    {
                    }
                    #endregion
                }
                finally
                {
                    // The finally block deletes the downloaded package whether or not the
                    // post-processing above succeeded.
                    if (File.Exists(downloadedZipPath))
                    {
                        File.Delete(downloadedZipPath);
                    }
                    
                }
                #endregion
            }
            #endregion
        }
        #endregion

        #region [ Event Handler ] - Download ChangedProgress
        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The 64-bit counts are cast to int for the view model, which derives ProgressMessage
            // from them.
            mainViewMode.ReceivedBytes = (int)e.BytesReceived;
            mainViewMode.TotalBytes = (int)e.TotalBytesToReceive;
        }
        #endregion
    }



    /// <summary>
    /// One downloadable package: its name, version text, file name relative to remoteVersionDir,
    /// and Completed, which starts as "None" and becomes "Completed" after extraction.
    /// </summary>
    public class VersionItem
    {
        #region [ Constructor ]
        public VersionItem() { }

        public VersionItem(string name, string version, string file)
        {
            Name = name;
            Version = version;
            File = file;
            Completed = @"None";
        } 
        #endregion

        #region [Property ] - Name
        public string Name { get; set; } 
        #endregion

        #region [Property ] - Version
        public string Version { get; set; } 
        #endregion

        #region [Property ] - File
        public string File { get; set; } 
        #endregion

        #region [Property ] - Completed
        public string Completed { get; set; } 
        #endregion
    }
}
