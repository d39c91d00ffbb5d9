/*
 * Static helpers that send HTTP GET and POST requests and return the response text, and that
 * download or upload files. Each request first runs CheckHTTPS, which may replace the certificate
 * validation callback for the whole process. The url-only RequestWeb creates its own client from
 * WebClient.GetInstance with the chosen encoding and disposes it afterwards. The overload that
 * takes a client uses the caller's client and does not dispose it.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Net;
using System.Collections.Specialized;
using System.Net.Security;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using com.JALSAVAN.Framework.Utility;

namespace com.JALSAVAN.Framework.Net
{
    public class WebHelper
    {
        #region 인터넷 관련

        /// <summary>
        /// http Method 지정
        /// </summary>
        public enum WebMethod { GET, POST };

        #region " Request "

        /// <summary>
        /// http Method 로 Request
        ///  - webClient가 널일때는 WebRequest 사용
        ///  - webClient가 널이 아닐때는 webClient 사용
        /// </summary>
        /// <param name="url"></param>
        /// <param name="webClient"></param>
        /// <returns></returns>
        public static string RequestGET(string url, WebClient webClient = null)
        {
            return RequestGET(url, System.Text.Encoding.UTF8, webClient);
        }

        /// <summary>
        /// Without a client, the encoding goes to the client that RequestWeb creates; with a
        /// client, that client's own encoding is used and this argument is ignored.
        /// </summary>
        public static string RequestGET(string url, Encoding encoding, WebClient webClient = null)
        {
            if (webClient == null)
            {
                return RequestWeb(url, WebMethod.GET, null, encoding);
            }
            else
            {
                return RequestWeb(webClient, url, WebMethod.GET, null);
            }
        }

        public static string RequestPOST(string url, NameValueCollection sendData, WebClient webClient = null)
        {
            return RequestPOST(url, sendData, System.Text.Encoding.UTF8, webClient);
        }

        public static string RequestPOST(string url, NameValueCollection sendData, Encoding encoding, WebClient webClient = null)
        {
            if (webClient == null)
            {
                return RequestWeb(url, WebHelper.WebMethod.POST, sendData, encoding);
            }
            else
            {
                return RequestWeb(webClient, url, WebMethod.GET, sendData);
            }
        }

        /// <summary>
        /// The finally block disposes the client it created even when the request throws, and the
        /// exception still reaches the caller.
        /// </summary>
        private static string RequestWeb(string url, WebMethod webMethod, NameValueCollection sendData, Encoding encoding)
        {
            string receiveData = null;
            WebClient webClient = null;

            try
            {
                webClient = WebClient.GetInstance(encoding);

                receiveData = RequestWeb(webClient, url, webMethod, sendData);
            }
            catch (Exception e)
            {
                receiveData = null;
                throw e;
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }
            return receiveData;
        }

        /// <summary>
        /// Returns null, not an empty string, when the server sends an empty body.
        /// </summary>
        private static string RequestWeb(WebClient webClient, string url, WebMethod webMethod, NameValueCollection sendData)
        {
            string receiveData = null;
            byte[] data = null;

            try
            {
                // 만약 URL 이 https 로 시작하는 경우 인증서 유효성 검사 콜백을 설정한다.
                CheckHTTPS(url);

                if (sendData == null)
                {
                    // A null sendData always means a plain download, whatever webMethod is.
                    receiveData = webClient.DownloadString(url);
                }
                else if (webMethod.Equals(WebMethod.GET.ToString()))
                {
                    StringBuilder strData = new StringBuilder();
                    foreach (string key in sendData.Keys)
                    {
                        strData.Append(key + "=" + sendData[key]);
                    }
                    data = webClient.UploadData(url, webMethod.ToString(), webClient.Encoding.GetBytes(strData.ToString()));
                    if (data.Length > 0)
                    {
                        receiveData = webClient.Encoding.GetString(data);
                    }
                }
                else
                {
                    // UploadValues sends the pairs form-encoded, and the bytes are decoded with
                    // the client's own encoding.
                    data = webClient.UploadValues(url, sendData);
                    if (data.Length > 0)
                    {
                        receiveData = webClient.Encoding.GetString(data);
                    }
                }
            }
            catch (Exception e)
            {
                receiveData = null;
                throw e;
            }
            finally
            {
                data = null;
            }
            // 리턴
            return receiveData;
        }

        public static void Download(string url, string filepath, bool isAsync = true)
        {
            System.Net.WebClient webClient = null;

            try
            {
                // The target directory is created first, so a path into folders that do not exist
                // yet still works.
                string dirpath = FileHelper.GetDirectoryFullPath(filepath);
                FileHelper.CreateDirectory(dirpath);
                webClient = new System.Net.WebClient();
                CheckHTTPS(url);
                // Whatever isAsync says, the transfer ends before the client is disposed in finally,
                // so the file is complete on return and any error comes through this catch. Waiting
                // on an async call here would hang a UI thread, whose context the completion needs.
                webClient.DownloadFile(new Uri(url), filepath);     //Https 동기 방식
            }
            catch
            {
                throw;
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }
        }

        public static void Upload(string url, string filepath, bool isAsync = true)
        {
            System.Net.WebClient webClient = null;

            try
            {
                webClient = new System.Net.WebClient();
                CheckHTTPS(url);
                // As in Download, the transfer ends before the client is disposed, whatever isAsync says.
                webClient.UploadFile(new Uri(url), filepath);   //Http 동기 방식
            }
            catch
            {
                throw;
            }
            finally
            {
                if (webClient != null)
                {
                    webClient.Dispose();
                    webClient = null;
                }
            }
        }

        private static void CheckHTTPS(string url)
        {
            string pattern = @"^\s*https";
            MatchCollection mCollection = Regex.Matches(url, pattern, RegexOptions.IgnoreCase);
            if(mCollection.Count > 0)
            {
                // This sets a static property, so the callback stays in place for every later
                // request in the process, and not only this one. It accepts a certificate only
                // when there are no policy errors.
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback
                    (
                        delegate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
                        {
                            return sslPolicyErrors == SslPolicyErrors.None;
                        }
                    );
            }
        }

        #endregion " Request "

        #endregion "인터넷 관련
    }
}
