/*
 * Keeps this client's link to one server. The endpoint is built from the host, port and SSL flag,
 * and the command and resource paths are read from preferences in the static constructor. A shared
 * background instance repeatedly posts a product-version request and updates the static
 * IsConnected flag, raising ConnectionChange only when the state flips. The static helpers that
 * send requests post RequestData through WebHelper and load the XML reply into ReturnData. Each of
 * them checks IsConnected first and, while it is false, does nothing or returns a failure; in this
 * class only the static constructor and the probe set the flag back to true.
 */
using System;
using System.Net;


using System.Collections.Specialized;
using System.Linq;
using System.Text;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.Worker;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.Framework.Net;

using com.JALSAVAN.SB.Common;
using WebClient = com.JALSAVAN.Framework.Net.WebClient;

namespace com.JALSAVAN.SB.Biz.Com
{
    public class ComHelper : BackgroundMultiWorker
    {
        /// <summary>
        /// Failure categories that ExecuteConfigCommand stores in ReturnData.WebError; for the
        /// disconnected and no-reply cases, their text form also goes into ReturnValue.
        /// </summary>
        public enum WEB_ERROR
        {
            SSLProtocol,
            UnableToConnectServer,
            ConnectionFailure,
            Etc
        }

        public enum RETURN_TYPE
        {
            GENERAL,
            DATA
        }

        /// <summary>
        /// Member names are sent as text via ToString, so renaming a member changes the request the
        /// server receives.
        /// </summary>
        public enum REQUEST_FUNCTION
        {
            CONFIG,
            DATA,
            PRODUCT,
            MAPPING,
            TAGGING,
            SWITCHVIEW,
            IMAGE,
            LOGIN,
            COMMAND
        }

        /// <summary>
        /// ExecuteConfigCommand swaps in GETCompress and SETCompress for GET and SET on most CONFIG
        /// requests; Execute is the method used for shell commands.
        /// </summary>
        public enum REQUEST_METHOD
        {
            SYNC,
            LIST,
            GET,
            GETCompress,
            SET,
            SETCompress,
            DELETE,
            ONCE,
            PERIOD,
            Execute
        }

        public enum REQUEST_TYPE_DATA
        {
            Data,
            Table,
            Column,
            ColumnSQL,
            Test,
            DataSQL
        }

        /// <summary>
        /// Shell is the request type ExecuteServerCommand sends.
        /// </summary>
        public enum REQUEST_TYPE_COMMAND
        {
            Shell
        }

        /// <summary>
        /// Version is the request type the background probe sends.
        /// </summary>
        public enum REQUEST_TYPE_PRODUCT
        {
            Version,
            NeedClientVersion,
            ClientVersion,
            ProductKey,
            ServerKey,
            Client,
            Update,
            Code,
            Data
        }

        /// <summary>
        /// Receives the new connection state and the local time it was detected; it is raised only
        /// on transitions, not on every probe.
        /// </summary>
        public delegate void ConnectionChangeEventHandler(bool isConnected, DateTime occuredTime);



        /// <summary>
        /// Polling interval that the instance constructor assigns to the worker's Interval; its
        /// unit is whatever BackgroundMultiWorker uses.
        /// </summary>
        public const int _CHECKER_INTERVAL = 2;
        /// <summary>
        /// Shared instance returned by GetInstance; the static ExecuteConfigCommand raises
        /// ConnectionChange through it, so handlers attached to any other ComHelper are not called
        /// from there.
        /// </summary>
        private static ComHelper thisInstance = new ComHelper();


        public static bool IsSSLProtocol { get; set; }

        public static string Hostname { get; set; }

        public static int Port { get; set; }

        public static string ServerEngine
        {
            get
            {
                if (IsSSLProtocol)
                {
                    return "https://" + Hostname + ":" + Port.ToString();
                }

                return "http://" + Hostname + ":" + Port.ToString();
            }
        }

        /// <summary>
        /// Shared gate for every request helper; it starts true, so requests are attempted before
        /// any probe result exists.
        /// </summary>
        public static bool IsConnected { get; set; }

        public static string PathCommand { get; private set; }


        public static string PathUpdateVersion { get; private set; }

        public static string PathImage { get; private set; }

        public static string PathImageUpload { get; private set; }



        /// <summary>
        /// Instance event: subscribe on GetInstance() to hear changes detected by both the probe
        /// and ExecuteConfigCommand.
        /// </summary>
        public event ConnectionChangeEventHandler ConnectionChange;

        /// <summary>
        /// Runs once before the class is first used; an exception from LoadConfigItem makes the
        /// whole type fail to initialize.
        /// </summary>
        static ComHelper()
        {
            IsSSLProtocol = false;
            IsConnected = true;

            LoadConfigItem();
        }

        public ComHelper()
            : base()
        {
            this.Interval = _CHECKER_INTERVAL;
        }

        public static ComHelper GetInstance()
        {
            return thisInstance;
        }

        public static WebClient GetWebClient()
        {
            return WebClient.GetInstance(Encoding.UTF8);
        }

        #region " Thread Method "

        /// <summary>
        /// Called by the worker on each Interval; any non-null reply counts as connected, and its
        /// content is not examined.
        /// </summary>
        protected override void ThreadMethod()
        {
            RequestData requestData = new RequestData();

            NameValueCollection postValues = null;
            String returnString = null;

            try
            {
                requestData.RequestFunction = REQUEST_FUNCTION.PRODUCT.ToString();
                requestData.RequestType = REQUEST_TYPE_PRODUCT.Version.ToString();

                postValues = requestData.Save();

                returnString = WebHelper.RequestPOST(ServerEngine + PathCommand, postValues, null);

                if (returnString == null)
                {
                    // Only a transition changes the flag and fires the event, so a steady state
                    // stays silent.
                    if (IsConnected)
                    {
                        IsConnected = false;

                        if (this.ConnectionChange != null) this.ConnectionChange(false, DateTime.Now);
                    }
                }
                else
                {
                    if (!IsConnected)
                    {
                        IsConnected = true;

                        if (this.ConnectionChange != null) this.ConnectionChange(true, DateTime.Now);
                    }

                }
            }
            catch (WebException ex)
            {
                // The error is logged only on the connected-to-disconnected transition, so a
                // server that stays down is logged once rather than on every poll.
                if (IsConnected)
                {
                    IsConnected = false;

                    if (this.ConnectionChange != null) this.ConnectionChange(false, DateTime.Now);

                    LogManager.WriteError(ex.Message + "\n(" + ServerEngine + ")");
                }
            }
            catch (Exception ex)
            {
                if (IsConnected)
                {
                    IsConnected = false;

                    if (this.ConnectionChange != null) this.ConnectionChange(false, DateTime.Now);

                    LogManager.WriteError(ex.Message + "\n(" + ServerEngine + ")");
                }
            }
        }
        #endregion

        #region " Public Function "

        /// <summary>
        /// Sends commandLine as the RequestValue of a COMMAND/Shell/Execute request; because the
        /// function is not CONFIG, no compression applies.
        /// </summary>
        public static ReturnData ExecuteServerCommand(string commandLine, WebClient webClient = null)
        {
            return ExecuteConfigCommand(REQUEST_FUNCTION.COMMAND, REQUEST_TYPE_COMMAND.Shell.ToString(), REQUEST_METHOD.Execute, null, commandLine, true, webClient);
        }


        /// <summary>
        /// Builds and posts one request; null arguments are left off it, and web failures come back
        /// as a ReturnData with ReturnCode false instead of an exception.
        /// </summary>
        public static ReturnData ExecuteConfigCommand(REQUEST_FUNCTION? function, string requestType, REQUEST_METHOD? method, string configID = null, string configData = null, bool isCheckConnection = true, WebClient webClient = null)
        {
            RequestData requestData = null;
            NameValueCollection postValues = null;

            ReturnData returnObject = null;
            String returnString = null;

            bool isCompress = false;

            try
            {
                requestData = new RequestData();
                returnObject = new ReturnData();

                // Fails fast without network traffic while disconnected, reporting
                // ConnectionFailure.
                if (!ComHelper.IsConnected)
                {
                    returnObject.ReturnCode = false;
                    returnObject.ReturnValue = WEB_ERROR.ConnectionFailure.ToString();
                    returnObject.WebError = WEB_ERROR.ConnectionFailure;

                    return returnObject;
                }

                // Compression applies to CONFIG requests except the Notice, Announcement and Event
                // types; e.g. CONFIG, "Version", GET is sent as GETCompress, while CONFIG,
                // "Notice", GET stays GET.
                if ((function != null) && (function == REQUEST_FUNCTION.CONFIG) && (requestType != null) && (!requestType.Equals("Notice")) && (!requestType.Equals("Announcement")) && (!requestType.Equals("Event")))
                {
                    isCompress = true;

                    if ((method != null) && (method == REQUEST_METHOD.GET))
                    {
                        method = REQUEST_METHOD.GETCompress;
                    }

                    if ((method != null) && (method == REQUEST_METHOD.SET))
                    {
                        method = REQUEST_METHOD.SETCompress;
                    }
                }

                // Only an outgoing SET is flagged as compressed on the request; a caller that
                // passes GETCompress or SETCompress with a non-CONFIG function gets neither flag,
                // because isCompress stays false.
                if ((isCompress) && (method != null) && (method == REQUEST_METHOD.SETCompress))
                {
                    requestData.IsCompressed = true;
                }

                if (function != null)
                {
                    requestData.RequestFunction = function.ToString();
                }

                if (requestType != null)
                {
                    requestData.RequestType = requestType;
                }

                if (method != null)
                {
                    requestData.RequestMethod = method.ToString();
                }

                if (configID != null)
                {
                    requestData.RequestID = configID;
                }

                if (configData != null)
                {
                    requestData.RequestValue = configData;
                }

                postValues = requestData.Save();

                // The reply object is flagged before Load runs on the response text.
                if ((isCompress) && (method != null) && (method == REQUEST_METHOD.GETCompress))
                {
                    returnObject.IsCompressed = true;
                }

                returnString = WebHelper.RequestPOST(ServerEngine + PathCommand, postValues, webClient);

                // A null reply with no exception is reported as Etc and leaves IsConnected
                // unchanged.
                if (returnString == null)
                {
                    returnObject.ReturnCode = false;
                    returnObject.ReturnValue = WEB_ERROR.Etc.ToString();
                    returnObject.WebError = WEB_ERROR.Etc;
                }
                else
                {
                    // The reply text goes through XmlHelper.GetXmlDecodeAmp before ReturnData
                    // parses it.
                    returnString = XmlHelper.GetXmlDecodeAmp(returnString);

                    returnObject.Load(returnString);
                }
            }
            catch (WebException ex)
            {
                returnObject.ReturnCode = false;
                returnObject.ReturnValue = ex.Message;

                // Status is mapped only when no HTTP response came back; when the server answered
                // with an error response, WebError is not assigned here.
                if (ex.Response == null)
                {
                    switch (ex.Status)
                    {
                        // Send failures and closed connections are both reported as SSLProtocol.
                        case WebExceptionStatus.SendFailure: returnObject.WebError = WEB_ERROR.SSLProtocol; break;
                        case WebExceptionStatus.ConnectionClosed: returnObject.WebError = WEB_ERROR.SSLProtocol; break;
                        // Only a connect failure marks the link down, and only when
                        // isCheckConnection is true; other errors leave IsConnected as it is.
                        case WebExceptionStatus.ConnectFailure:
                            returnObject.WebError = WEB_ERROR.UnableToConnectServer;

                            if ((isCheckConnection) && (ComHelper.IsConnected))
                            {
                                ComHelper.IsConnected = false;

                                if (ComHelper.GetInstance().ConnectionChange != null) ComHelper.GetInstance().ConnectionChange(false, DateTime.Now);
                            }
                            break;
                        case WebExceptionStatus.ReceiveFailure: returnObject.WebError = WEB_ERROR.Etc; break;
                        default: returnObject.WebError = WEB_ERROR.Etc; break;
                    }
                }

                // Every WebException is recorded with StatusManager and the log, whatever its
                // status.
                StatusManager.SetProblem(ex.ToString() + "\n(" + ServerEngine + ")");
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + ")");
            }
            catch (Exception ex)
            {
                returnObject.ReturnCode = false;
                returnObject.ReturnValue = ex.Message;
                // For a null function, Nullable.ToString returns an empty string, so building this
                // log line does not throw on it.
                LogManager.WriteError(ex.ToString() + "\r\n" + function.ToString() + "\r\n" + requestType + ((method != null) ? "\r\n" + method.ToString() : "") + ((configID != null) ? "\r\n" + configID : ""));
            }
            finally
            {
                requestData = null;
                postValues = null;
            }

            return returnObject;
        }


        /// <summary>
        /// Returns null when disconnected or when the GET throws; failures are logged but do not
        /// change IsConnected.
        /// </summary>
        public static String GetServerResource(string url, WebClient webClient = null)
        {
            String returnString = null;

            try
            {
                if (IsConnected)
                {
                    returnString = WebHelper.RequestGET(ServerEngine + url, webClient);
                }
            }
            catch (WebException ex)
            {
                StatusManager.SetProblem(ex.Message + "\n(" + ServerEngine + url + ")");
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + url + ")");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + url + ")");
            }

            return returnString;
        }


        /// <summary>
        /// Does nothing while disconnected and reports errors only through logging, so the caller
        /// gets no signal about whether the download happened.
        /// </summary>
        public static void DownloadFile(string url, String filepath, bool isAsync = true)
        {
            try
            {
                if (IsConnected)
                {
                    WebHelper.Download(ServerEngine + url, filepath, isAsync);
                }
            }

            catch (WebException ex)
            {
                StatusManager.SetProblem(ex.Message + "\n(" + ServerEngine + url + ")");
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + url + ")");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + url + ")");
            }
        }

        /// <summary>
        /// Same connection gating and error handling as DownloadFile.
        /// </summary>
        public static void UploadFile(string url, String filepath)
        {
            try
            {
                if (IsConnected)
                {
                    WebHelper.Upload(ServerEngine + url, filepath, true);
                }
            }

            catch (WebException ex)
            {
                StatusManager.SetProblem(ex.Message + "\n(" + ServerEngine + url + ")");
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + url + ")");
            }
            catch (Exception ex)
            {
                LogManager.WriteError(ex.ToString() + "\n(" + ServerEngine + url + ")");
            }
        }
        #endregion

        #region " Private Function "

        /// <summary>
        /// load server engine paths from preferences
        /// </summary>
        private static void LoadConfigItem()
        {
            // Each of the four keys must give a non-null value, because calling ToString on null
            // would throw inside the static constructor.
            PathCommand = BackAppManager.GetInstance().PreferenceManager.GetValue("ServerEnginePath.Command").ToString();

            PathUpdateVersion = BackAppManager.GetInstance().PreferenceManager.GetValue("ServerEnginePath.UpdateVersion").ToString();

            PathImage = BackAppManager.GetInstance().PreferenceManager.GetValue("ServerEnginePath.Image").ToString();
            PathImageUpload = BackAppManager.GetInstance().PreferenceManager.GetValue("ServerEnginePath.ImageUpload").ToString();
        }

        #endregion
    }
}
