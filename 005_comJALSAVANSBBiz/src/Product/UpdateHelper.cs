/*
 * Compares the version published on the server with the running product version and, on request,
 * hands over to a separate updater executable and ends this process. GetRemoteUpdateVersion
 * fetches an XML resource and reads the version column of the first row of its first table,
 * turning any failure into null. CheckVersion treats null as no update and compares the rest with
 * System.Version.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Diagnostics;
using System.IO;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Com;


namespace com.JALSAVAN.SB.Biz.Product
{
    public class UpdateHelper
    {
        /// <summary>
        /// 버전체크
        /// </summary> 
        public static bool CheckVersion()
        {
            bool isNewVer = false;
            string remoteVersion = null;

            try
            {
                remoteVersion = GetRemoteUpdateVersion();
                if (remoteVersion != null)
                {
                    // Example: remote 1.2.10 against local 1.2.9 counts as newer because parts
                    // compare as numbers; a malformed string makes Version.Parse throw, and the
                    // catch rethrows it.
                    Version parsedRemoteVersion = Version.Parse(remoteVersion);
                    if (parsedRemoteVersion > Version.Parse(ProductInfo.ProductVersion))
                    {
                        isNewVer = true;
                    }
                }
            }
            catch
            {
                isNewVer = false;
                throw;
            }

            return isNewVer;
        }

        /// <summary>
        /// Passes five quoted arguments to the updater in the base directory: this process name,
        /// the current version, the update-version address and two executable names;
        /// Environment.Exit(0) then ends this process without waiting for the updater.
        /// </summary>
        public static void UpdateProduct()
        {
            StringBuilder builderArg = new StringBuilder();
            builderArg.Append("\"" + System.Diagnostics.Process.GetCurrentProcess().ProcessName + "\"");
            builderArg.Append(" \"" + ProductInfo.ProductVersion + "\"");
            builderArg.Append(" \"" + ComHelper.ServerEngine + ComHelper.PathUpdateVersion + "\"");
            builderArg.Append(" \"BizualBuilder Manager.exe\"");
            builderArg.Append(" \"BizualBuilder Viewer.exe\"");

            System.Diagnostics.Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\BizualBuilder Updater.exe", builderArg.ToString());
            Environment.Exit(0);
        }

        public static string GetRemoteUpdateVersion()
        {
            string version = null;
            DataSet dsVer = null;

            try
            {
                dsVer = new DataSet();

                using (StringReader strReader = new StringReader(ComHelper.GetServerResource(ComHelper.PathUpdateVersion, null)))
                {
                    dsVer.ReadXml(strReader);
                }
                if (dsVer.Tables.Count > 0 && dsVer.Tables[0].Rows.Count > 0)
                {
                    version = dsVer.Tables[0].Rows[0]["version"].ToString();
                }
            }
            catch
            {
                version = null;
            }
            finally
            {
                dsVer = null;
            }
            return version;
        }
    }
}
