/*
 * Acts as a static front over LicenseHelper for license checks, product key registration and the
 * licensed client list. CheckProductKey stores its result on the BackAppManager singleton so that
 * the rest of the UI can read it, and saves evaluation licenses again. RequestProductKey builds a
 * request query from the requester's details, opens it with the shell and logs it.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;

using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Product;
using com.JALSAVAN.Framework.Logging;

namespace com.JALSAVAN.SB.UI.Common
{
    public class LicenseManager
    {
        public static string GetServerVersion()
        {
            return LicenseHelper.GetServerVersion();
        }

        /// <summary>
        /// Workspace를 선택할 때 마다 체크해야 합니다.
        /// </summary>
        /// <returns></returns>
        public static LicenseData CheckProductKey()
        {
            LicenseData licenseData = null;

            // A null argument is passed, so the check runs without a key supplied from this layer.
            licenseData = LicenseHelper.CheckProductKey(null);

            BackAppManager.GetInstance().LicenseData = licenseData;

            // Trial (evaluation) licenses are written back with their own key and start date.
            if (licenseData.LicenseMode == LicenseData.LICENSE_MODE.Evaluate)
            {
                // Both the key and the start date come from the check result itself, so the saved
                // evaluation data matches what was just read.
                LicenseHelper.SetProductKey(licenseData, licenseData.ProdcutKey, licenseData.LicenseStaredDate);
            }

            return licenseData;
        }

        public static ReturnDataCommon SetProductKey(string productKey)
        {
            return LicenseHelper.SetProductKey(productKey);
        }

        public static void RequestProductKey(string serverKey, string licenseType, string period, int maxHost, string company, string charger, string phone, string email)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("http://www.product-portal.example/?page_id=49");
            // Uri.EscapeDataString throws ArgumentNullException on null. Company, name, email,
            // phone and server key must therefore be non-null, while period and license type fall
            // back to an empty string and maxHost is appended as a plain number.
            sb.Append("&3company=" + Uri.EscapeDataString(company));
            sb.Append("&3name=" + Uri.EscapeDataString(charger));
            sb.Append("&3email=" + Uri.EscapeDataString(email));
            sb.Append("&3tel=" + Uri.EscapeDataString(phone));
            sb.Append("&3serverkey=" + Uri.EscapeDataString(serverKey));
            sb.Append("&3clientnum=" + maxHost);
            sb.Append("&3terms=" + Uri.EscapeDataString(period ?? string.Empty));
            sb.Append("&3type=" + Uri.EscapeDataString(licenseType ?? string.Empty));

            // UseShellExecute hands the address to the default handler, such as a browser, instead
            // of treating it as a program. If Start throws, the log line below is never written.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(sb.ToString()) { UseShellExecute = true });

            LogManager.WriteInfo("[Request product key] " + sb.ToString());
        }

        public static DataTable GetClientTable()
        {
            // The list is reloaded before the table is returned, so each call shows the current
            // client state.
            LicenseHelper.LoadClientList();

            return LicenseHelper.LicensedClientTable;
        }

        public static void SetClient(string clientID, string hostName, string hostIP)
        {
            // The catch rethrows with the original stack, so callers get LicenseHelper's exception
            // unchanged.
            try
            {
                LicenseHelper.SetClient(clientID, hostName, hostIP);
            }
            catch
            {
                throw;
            }
        }

        public static void DeleteClient(string clientID)
        {
            try
            {
                LicenseHelper.DeleteClient(clientID);
            }
            catch
            {
                throw;
            }
        }
    }
}
