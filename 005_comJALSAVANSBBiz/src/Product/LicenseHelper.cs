/*
 * Wraps PRODUCT requests sent through ComHelper.ExecuteConfigCommand: reading the server version
 * and server key, reading, checking and storing the product key, and keeping a local cache of
 * licensed clients. CheckProductKey decrypts and splits a key and works out the expiry. It then
 * tests the key against the server key, the current time and the server's client list, turning any
 * exception into a ProductkeyProblem result. SetProductKey(string) runs that check and stores the
 * key only when the status is Normal. The client cache is static state shared by all callers: a
 * ListOnlyCollection and a DataTable that LoadClientList, SetClient and DeleteClient change only
 * after the server call succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Xml;
using com.JALSAVAN.Framework.XML;
using com.JALSAVAN.SB.Common;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.Com;

namespace com.JALSAVAN.SB.Biz.Product
{
	/// <summary>
	/// License Software Utility
	/// </summary>
	public class LicenseHelper
	{
		/// <summary>
		/// Element names of the stored key document: a ProductKey root holding an encrypted Key
		/// and, when a start date exists, an encrypted Data element.
		/// </summary>
		private const string _XML_ROOT = "ProductKey";
		private const string _XML_KEY = "Key";
		private const string _XML_DATA = "Data";

        /// <summary>
        /// Key name handed to SecurityManager.GetAESKey for every encrypt and decrypt step in this
        /// class.
        /// </summary>
        private const string _KEY_NAME_PRD = "3HSKey";
        private const string _KEY_NAME_COMMON = "CommonKey";

        /// <summary>
        /// Builds the shared client cache once per process. ItemType is Client, matching the Client
        /// casts in LoadClientList, and the table holds one string row per client with HostName, IP
        /// and ID columns.
        /// </summary>
        static LicenseHelper()
        {
            LicensedClientCollection = new ListOnlyCollection();
            LicensedClientCollection.ItemType = typeof(Client);

            LicensedClientTable = new DataTable();
            LicensedClientTable.Columns.Add("HostName", typeof(string));
            LicensedClientTable.Columns.Add("IP", typeof(string));
            LicensedClientTable.Columns.Add("ID", typeof(string));
        }
        /// <summary>
        /// Both caches are public and settable; the client methods below expect them to stay
        /// non-null.
        /// </summary>
        public static ListOnlyCollection LicensedClientCollection { get; set; }
        public static DataTable LicensedClientTable { get; set; }

        /// <summary>
        /// Get server version
        /// </summary>
        /// <returns>Server Version</returns>
        public static string GetServerVersion()
        {
            string retVal = null;
            
            ReturnData returnData = null;
            
            try
            {
                // Returns the reply value when ReturnCode is true and null otherwise; exceptions
                // from the request are rethrown unchanged.
                returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Version.ToString(), ComHelper.REQUEST_METHOD.GET, null, null);
                
                if (returnData.ReturnCode)
                {
                    retVal = returnData.ReturnValue as string;
                }
                else
                {
                    retVal = null;
                }
            }
            catch
            {
                retVal = null;

                throw;
            }

            return retVal;
        }

		/// <summary>
		/// Get Product Key
		/// </summary>
		/// <returns>License Key</returns>
		public static string GetProductKey()
		{
            string productKey = null;

            try
            {
                // The stored value is encrypted XML whose Key element is encrypted again, so the
                // reply is decrypted, parsed, and the Key text decrypted once more before it is
                // returned. A false ReturnCode returns null.
                ReturnData returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.ProductKey.ToString(), ComHelper.REQUEST_METHOD.GET, null, null);

                if (returnData.ReturnCode)
                {
                    string returnValue = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(returnData.ReturnValue as string, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(returnValue);

                    XmlNode node = xmlDoc.DocumentElement.SelectSingleNode(_XML_KEY);
                    // When Key is missing, productKey stays null and that null is still passed to
                    // the final Decrypt.
                    if (node != null)
                    {
                        productKey = node.InnerText;
                    }

                    productKey = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(productKey, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));
                }
            }
            catch
            {
                throw;
            }

			return productKey;
		}

        /// <summary>
        /// Get Server Key
        /// </summary>
        /// <returns>Server Key</returns>
        public static string GetServerKey()
        {
            string retVal = null;

            try
            {
                // Returns null when the server reports failure; CheckProductKey compares this
                // value with the key's server ID.
                ReturnData returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.ServerKey.ToString(), ComHelper.REQUEST_METHOD.GET, null, null);

                if (returnData.ReturnCode)
                {
                    retVal = returnData.ReturnValue as string;
                }
            }
            catch
            {
                throw;
            }

            return retVal;
        }

		/// <summary>
		/// Check Product Key
		/// </summary>
		/// <param name="productKey">Product Key</param>
		/// <returns>License Data with status and error</returns>
		public static LicenseData CheckProductKey(string productKey)
		{
            // Collects the licence fields; failures inside the try fill LicenseMode, LicenseStatus
            // and LicenseError instead of throwing.
            LicenseData retLicenseData = new LicenseData();

            ReturnData returnData = null;
			string serverID = null;
			string expiredDate = null;
			string maxHost = null;
            string licenseMode = null;
            string startDate = null;
			
			try
			{
				// A null key checks the key already stored on the server: its decrypted XML
				// supplies the still-encrypted key from Key and the still-encrypted start date
				// from Data.
				if (productKey == null)
				{
                    returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.ProductKey.ToString(), ComHelper.REQUEST_METHOD.GET, null, null);

                    if (returnData.ReturnCode)
                    {
                        string returnValue = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(returnData.ReturnValue as string, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));
                        XmlDocument xmlDoc = new XmlDocument();
                        xmlDoc.LoadXml(returnValue);

                        XmlNode prdNode = xmlDoc.DocumentElement.SelectSingleNode(_XML_KEY);
                        if (prdNode != null)
                        {
                            productKey = prdNode.InnerText;
                        }

                        XmlNode dataNode = xmlDoc.DocumentElement.SelectSingleNode(_XML_DATA);
                        if (dataNode != null)
                        {
                            startDate = dataNode.InnerText;
                        }
                    }
                    else
                    {
                        // No stored key could be read, so ProductkeyProblem is reported at once,
                        // skipping the parse.
                        retLicenseData.LicenseMode = LicenseData.LICENSE_MODE.Unkwon;
                        retLicenseData.LicenseStatus = LicenseData.LICENSE_STATUS.Fail;
                        retLicenseData.LicenseError = LicenseData.LICENSE_ERROR.ProductkeyProblem;
                        return retLicenseData;
                    }
				}
				
				// The key is decrypted once here and that result is kept as ProdcutKey; fullKey is
				// a second decryption of it, and that is what gets split.
				productKey = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(productKey,com.JALSAVAN.SB.Common.SecurityManager.GetAESKey( _KEY_NAME_PRD ));
                string fullKey = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(productKey, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));
				// The decrypted key is four dash-separated fields: server ID, expiry, host limit
				// and licence mode. Fewer than four fields throws here and ends in the ProductkeyProblem
				// result below.
				string[] splitKey = fullKey.Split('-');
				// Field one is decrypted again to give the server ID; fields two and three go
				// through GetDecimalNumByScale with scale 36 to give the expiry number and the
				// host limit; field four is the mode text as it stands.
				serverID = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(splitKey[0],com.JALSAVAN.SB.Common.SecurityManager.GetAESKey( _KEY_NAME_PRD ));
                expiredDate = com.JALSAVAN.SB.Common.SecurityManager.GetDecimalNumByScale(36, splitKey[1]).ToString();
                maxHost = com.JALSAVAN.SB.Common.SecurityManager.GetDecimalNumByScale(36, splitKey[2]).ToString();
                licenseMode = splitKey[3];

                // Any key passed in by the caller, or a stored key without Data, starts today, so
                // SetProductKey(string) saves today's date as its start.
                if (startDate == null)
				{
                    startDate = DateTime.Now.ToString("yyyyMMdd");
				}
				else
				{
                    startDate = com.JALSAVAN.SB.Common.SecurityManager.Decrypt(startDate, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));
                }

                // In mode "0" the expiry field is a day count from the start date: a value of 30
                // gives the start date plus 30 days, as yyyyMMdd. Other modes must already hold an
                // eight-digit yyyyMMdd expiry, or the ParseExact below throws into
                // ProductkeyProblem.
                if (licenseMode.Equals("0"))
                {
                    DateTime dt = DateTime.ParseExact(startDate, "yyyyMMdd", null);
                    expiredDate = dt.AddDays(Convert.ToInt32(expiredDate)).ToString("yyyyMMdd");
                }

                retLicenseData.ProdcutKey = productKey;
                retLicenseData.ServerID = serverID;
                retLicenseData.ExpiredDate = expiredDate;
                retLicenseData.MaxHost = Convert.ToInt32(maxHost);
                retLicenseData.LicenseMode = LicenseData.GetLicenseMode(licenseMode);
                retLicenseData.LicenseStatus = LicenseData.LICENSE_STATUS.Normal;
                retLicenseData.LicenseStaredDate = startDate;
				
				// serverID is reused to hold the server's own key; if that request fails it is
				// null, and a Normal or ViewOnly key then fails as NotAllowedServer.
				serverID = GetServerKey();
                // Only the Normal and ViewOnly modes are bound to one server; an Evaluate key skips
                // the server check.
                if ((retLicenseData.LicenseMode == LicenseData.LICENSE_MODE.Normal || retLicenseData.LicenseMode == LicenseData.LICENSE_MODE.ViewOnly) && (retLicenseData.ServerID.Equals(serverID) == false))
				{
                    retLicenseData.LicenseStatus = LicenseData.LICENSE_STATUS.Fail;
                    retLicenseData.LicenseError = LicenseData.LICENSE_ERROR.NotAllowedServer;
                    return retLicenseData;
                }
				
				// topDate is midnight at the start of the expiry day.
				DateTime topDate = DateTime.ParseExact(retLicenseData.ExpiredDate, "yyyyMMdd", null);
				TimeSpan span = topDate - DateTime.Now;
				
				// TimeSpan.Days truncates toward zero: a span of -0.5 days gives Days 0, so the
				// key is not yet Expired and gets the warning instead, becoming Expired once the
				// span reaches -1 day. Spans up to and including 7.0 days set the warning.
				if (span.Days < 0)
				{
                    retLicenseData.LicenseStatus = LicenseData.LICENSE_STATUS.Fail;
                    retLicenseData.LicenseError = LicenseData.LICENSE_ERROR.Expired;
                }
                else if (span.TotalDays <= 7)
                {
                    retLicenseData.IsExpireWarning = true;
                }
                else
                {
                    retLicenseData.IsExpireWarning = false;
                }

                // The host count is checked only while the licence is still valid, so an expired
                // or wrong-server key reports that error, not ExceedClient.
                if (retLicenseData.LicenseStatus == LicenseData.LICENSE_STATUS.Normal)
                {
                    returnData = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Client.ToString(), ComHelper.REQUEST_METHOD.LIST, null, null);

                    // If the client list cannot be read, the host limit is not enforced and the
                    // status stays Normal.
                    if (returnData.ReturnCode)
                    {
                        ListOnlyCollection licenseList = new ListOnlyCollection();
                        licenseList.ItemType = typeof(Client);
                        licenseList.Load(returnData.ReturnValue as string);

                        // A MaxHost of 0 means no host limit. With MaxHost 5, a sixth registered
                        // client makes the licence ExceedClient.
                        if (retLicenseData.MaxHost != 0 && licenseList.Items.Count > retLicenseData.MaxHost)
                        {
                            retLicenseData.LicenseStatus = LicenseData.LICENSE_STATUS.Fail;
                            retLicenseData.LicenseError = LicenseData.LICENSE_ERROR.ExceedClient;
                        }
                    }
                }
            }
			catch
			{
                // Any exception above, such as a short split, a failed decrypt or a bad date, sets
                // mode, status and error to Unkwon, Fail and ProductkeyProblem, while fields
                // already filled, like ProdcutKey or ExpiredDate, keep their values.
                retLicenseData.LicenseMode = LicenseData.LICENSE_MODE.Unkwon;
                retLicenseData.LicenseStatus = LicenseData.LICENSE_STATUS.Fail;
                retLicenseData.LicenseError = LicenseData.LICENSE_ERROR.ProductkeyProblem;
			}
			
            return retLicenseData;
		}
		
		/// <summary>
		/// Set Product Key
		/// </summary>
		/// <param name="productKey">Product Key</param>
		/// <returns>Result</returns>
        public static ReturnDataCommon SetProductKey(string productKey)
		{
            ReturnDataCommon retVal = new ReturnDataCommon();

            ReturnData returnData = null;
            LicenseData licenseData = null;

			try
			{
                // A null argument checks the stored key instead. Only a Normal result (right
                // server, not expired, within the host limit) is saved, with the start date
                // CheckProductKey settled on.
                licenseData = CheckProductKey(productKey);

                if (licenseData.LicenseStatus == LicenseData.LICENSE_STATUS.Normal)
                {
                    // The original argument, not the decrypted ProdcutKey, is what gets encrypted
                    // and stored.
                    returnData = SetProductKey(licenseData, productKey, licenseData.LicenseStaredDate);

                    if (returnData.ReturnCode)
                    {
                        // The BackAppManager instance receives the new LicenseData only after the
                        // server accepts the key; a refused save leaves its current licence in
                        // place.
                        BackAppManager.GetInstance().LicenseData = licenseData;

                        retVal.ReturnCode = true;
                    }
                    else
                    {
                        retVal.ReturnCode = false;
                    }
                }
                else
                {
                    retVal.ReturnCode = false;
                }
            }
            catch
            {
                // Exceptions collapse into ReturnCode false with no message.
                retVal.ReturnCode = false;
            }

            return retVal;
        }

        /// <summary>
        /// Set Product Key
        /// </summary>
        /// <param name="productKey">Product Key</param>
        /// <returns>Result</returns>
        public static ReturnData SetProductKey(LicenseData licenseData, string productKey, string startedDate)
        {
            // A fresh ReturnData has ReturnCode false, so an exception before the request returns
            // yields false with a null ReturnValue.
            ReturnData retVal = new ReturnData();

            string returnValue = null;

            try
            {
                // ProductkeyProblem is also what CheckProductKey reports for any parse failure, so such keys
                // are refused here.
                if(licenseData.LicenseError == LicenseData.LICENSE_ERROR.ProductkeyProblem)
                {
                    retVal.ReturnCode = false;
                    retVal.ReturnValue = "There is no product key. Please reinstall this product.";

                    return retVal;
                }
                // Key and start date are each encrypted and placed in the ProductKey document, and
                // the whole XML string is encrypted once more: the same layers GetProductKey and
                // CheckProductKey peel off when reading it back.
                productKey = com.JALSAVAN.SB.Common.SecurityManager.Encrypt(productKey, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));               
                startedDate = com.JALSAVAN.SB.Common.SecurityManager.Encrypt(startedDate, com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.AppendChild(XmlHelper.GetXmlNode(xmlDoc,_XML_ROOT));
                xmlDoc.DocumentElement.AppendChild(XmlHelper.GetXmlNode(xmlDoc,_XML_KEY, productKey));
                // Data is written only when the encrypted start date is non-null; a stored key
                // without it starts from the current date whenever CheckProductKey reads it.
                if (startedDate != null)
                {
                    xmlDoc.DocumentElement.AppendChild(XmlHelper.GetXmlNode(xmlDoc, _XML_DATA, startedDate));
               }

                returnValue = com.JALSAVAN.SB.Common.SecurityManager.Encrypt(XmlHelper.GetXmlString(xmlDoc), com.JALSAVAN.SB.Common.SecurityManager.GetAESKey(_KEY_NAME_PRD));

                // The SET result is returned as it stands, so ReturnCode and ReturnValue are the
                // server's reply.
                retVal = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.ProductKey.ToString(), ComHelper.REQUEST_METHOD.SET, null, returnValue);
            }
            catch
            {
                retVal.ReturnCode = false;
            }

            return retVal;
        }

        /// <summary>
        /// Replaces both caches with the server's client list. On a false ReturnCode neither cache
        /// is touched; exceptions propagate, possibly leaving the caches partly rebuilt.
        /// </summary>
        public static void LoadClientList()
        {
            try
            {
                ReturnData data = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Client.ToString(), ComHelper.REQUEST_METHOD.LIST, null, null);

                if (data.ReturnCode)
                {
                    // The collection is cleared before Load so IDs missing from the new list do
                    // not linger.
                    LicensedClientCollection.Items.Clear();
                    LicensedClientCollection.Load(data.ReturnValue as string);

                    // Table rows are rebuilt in the collection's Values order, one row per item,
                    // casting each item to Client.
                    LicensedClientTable.Clear();
                    if (LicensedClientCollection.Items.Count > 0) 
                    {
                        DataRow row = null;
                        foreach (IListOnlyItem item in LicensedClientCollection.Items.Values)
                        {
                            row = LicensedClientTable.NewRow();
                            row["HostName"] = (item as Client).HostName;
                            row["IP"] = (item as Client).IP;
                            row["ID"] = (item as Client).ID;
                            LicensedClientTable.Rows.Add(row);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// Saves one client on the server first and mirrors the change into both caches only if the
        /// server reports success; a failed save changes nothing locally.
        /// </summary>
        public static void SetClient(string clientID, string hostName, string hostIP)
        {
            try
            {
                Client client = new Client(clientID, hostName, hostIP);

                ReturnData data = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Client.ToString(), ComHelper.REQUEST_METHOD.SET, clientID, client.Save());

                if (data.ReturnCode)
                {
                    // An existing ID replaces the collection item and updates the first table row
                    // with that ID; if the table has no such row, none is added.
                    if (LicensedClientCollection.Items.ContainsKey(clientID))
                    {
                        LicensedClientCollection.Items[clientID] = client;
                        // The query is lazy, so Count() and each First() scan the table again.
                        var rows = LicensedClientTable.AsEnumerable().Where(row=>row.Field<string>("ID").Equals(clientID));
                        if (rows.Count() > 0) 
                        {
                            rows.First()["HostName"] = hostName;
                            rows.First()["IP"] = hostIP;
                        }
                    }
                    else
                    {
                        // A new ID adds both a collection item and a table row.
                        LicensedClientCollection.Items.Add(clientID, client);
                        DataRow row = LicensedClientTable.NewRow();
                        row["HostName"] = client.HostName;
                        row["IP"] = client.IP;
                        row["ID"] = client.ID;
                        LicensedClientTable.Rows.Add(row);
                    }      
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Deletes on the server first and, on success, drops the ID from both caches; if the
        /// collection lacks the ID, the table is left as is even when it holds matching rows.
        /// </summary>
        public static void DeleteClient(string clientID)
        {
            try
            {
               ReturnData data = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.Client.ToString(), ComHelper.REQUEST_METHOD.DELETE, clientID, null);
                
                if (data.ReturnCode == true)
                {
                    if (LicensedClientCollection.Items.ContainsKey(clientID))
                    {
                        LicensedClientCollection.Items.Remove(clientID);
                        var rows = LicensedClientTable.AsEnumerable().Where(row => row.Field<string>("ID").Equals(clientID));
                        // ToArray collects the matches before removal; removing rows while the
                        // lazy query still enumerates the table would change the rows
                        // mid-enumeration and throw.
                        foreach (DataRow row in rows.ToArray())
                        {
                            LicensedClientTable.Rows.Remove(row);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
