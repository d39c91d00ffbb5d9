namespace com.JALSAVAN.SB.UI.Updater.Common
{
    public class ComHelper    
    {
        #region [ 서버 수집자료 획득을 위한 함수   ] - GetServerResource
        /// <summary>
        /// WebServer Access 통한 Server Resource 획득용 함수
        /// </summary>
        /// <param name="url">WebServer 접근 URI</param>
        /// <returns>획득 string</returns>
        public static string GetServerResource(string url)
        {
            // The GET request is sent with no data, so WebHelper takes its DownloadString path.
            // Any network or HTTP error reaches the caller unchanged.
            string ret = null;

            try
            {
                ret = WebHelper.RequestWeb(url, WebHelper.WebMethod.GET, null);
            }
            catch
            {
                throw;
            }

            return ret;
        } 
        #endregion 
    }
}
