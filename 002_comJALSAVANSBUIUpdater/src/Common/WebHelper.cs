using System;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Net;

namespace com.JALSAVAN.SB.UI.Updater.Common
{
    /// <summary>
    /// .NET용 MSXML HTTP Method 대용 Web Client 클래스
    /// </summary> 
    public class WebHelper
    {
        /// <summary>
        /// Web Access 사용 Method구분용 Enumerate
        /// </summary>
        public enum WebMethod
        {
            /// <summary>
            /// Member names are used through ToString() as the HTTP method text, so renaming one
            /// changes how RequestWeb branches.
            /// </summary>
            GET,
            POST
        }
        /// <summary>
        /// WebServer Access-GET
        /// </summary>
        /// <param name="url">WebServer 접속 URI</param>
        /// <param name="webMethod">사용 method(see enumerate)</param>
        /// <returns>획득 string</returns>
        public static string RequestWeb(string url, WebMethod webMethod)
        {
            // Enum overloads convert to "GET" or "POST" and funnel into the string overload.
            return RequestWeb(url, webMethod.ToString(), null);
        }

        /// <summary>
        /// WebServer Access-POST
        /// </summary>
        /// <param name="url">WebServer 접속 URI</param>
        /// <param name="webMethod">사용 method(see enumerate)</param>
        /// <param name="sendData">전송 string</param>
        /// <returns>획득 string</returns>
        public static string RequestWeb(string url, WebMethod webMethod, NameValueCollection sendData)
        {
            return RequestWeb(url, webMethod.ToString(), sendData);
        }

        /// <summary>
        /// WebServer Access-GET
        /// </summary>
        /// <param name="url">WebServer 접속 URI</param>
        /// <param name="webMethod">사용 method(지정할것 : "GET", "POST")</param>
        /// <returns>획득 string</returns>
        public static string RequestWeb(string url, string webMethod)
        {
            return RequestWeb(url, webMethod, null);
        }

        /// <summary>
        /// WebServer Access-POST
        /// </summary>
        /// <param name="url">WebServer 접속 URI</param>
        /// <param name="webMethod">사용 method(지정할것 : "GET", "POST")</param>
        /// <param name="sendData">전송 string</param>
        /// <returns>획득 string</returns>
        public static string RequestWeb(string url, string webMethod, NameValueCollection sendData)
        {
            string ret = null;
            WebClient webClient = null;

            try
            {
                #region [ Web Access-'WebClient ' ]
                webClient = new WebClient();
                // With no data the method argument is ignored and a plain GET is issued.
                // DownloadString decodes by WebClient's own rules; the two branches below always
                // decode as UTF-8.
                if (sendData == null)
                {

                    ret = webClient.DownloadString(url);
                }
                else if (webMethod == WebMethod.GET.ToString())
                {
                    StringBuilder sb = new StringBuilder();
                    // Keys and values are escaped, and nulls become empty. For example, {a: "x y",
                    // b: null} gives "a=x%20y&b=".
                    foreach (string key in sendData.Keys)
                    {
                        if (sb.Length > 0) sb.Append("&");
                        sb.Append(Uri.EscapeDataString(key ?? "") + "=" + Uri.EscapeDataString(sendData[key] ?? ""));
                    }

                    //- UTF-8 처리 . . .
                    byte[] resByte = webClient.DownloadData(url + (url.Contains("?") ? "&" : "?") + sb.ToString());
                    // An empty response body leaves the result null, not "".
                    if (resByte.Length > 0)
                    {
                        ret = Encoding.UTF8.GetString(resByte);
                    }
                }
                else
                {
                    //- UTF-8 처리 . . .
                    byte[] resByte = webClient.UploadValues(url, sendData);
                    if (resByte.Length > 0)
                    {
                        ret = Encoding.UTF8.GetString(resByte);
                    }
                }

                webClient.Dispose();
                #endregion
            }
            catch
            {
                throw;
            }
            finally
            {
                webClient = null;
            }
            return ret;
        }
        /// <summary>
        /// WebServer로부터 파일 Download
        /// - HTTP URI를 통한 파일 Download
        /// - FTP URI를 통한 파일 Download(N/I) . . .
        /// </summary>
        /// <param name="url"> Web Server URL</param>
        /// <param name="filepath">filesystem path(application path + filename) download할 파일 경로</param>
        /// <returns></returns>
        public static void Download(string url, string filepath)
        {
            try
            {
                WebClient webClient = new WebClient();
                webClient.DownloadFile(new Uri(url), filepath);
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// WebServer로부터 파일 Upload
        /// </summary>
        /// <param name="url">Web Server URL(있는 파일이름 입력필수..)</param>
        /// <param name="filepath">filesystem path(application path + filename) upload할 파일 경로</param>
        public static void Upload(string url, string filepath)
        {
            try
            {
                WebClient webClient = new WebClient();
                webClient.UploadFile(new Uri(url), filepath);
            }
            catch
            {
                throw;
            }
        }

    }
}
