// Replacement of the product's server for local runs and tests (not the real server): reads a
// <Request> (RequestFunction, RequestType, RequestMethod, RequestID, RequestValue) and answers a
// <Return> (ReturnType, ReturnCode 1 = success, ReturnValue). Licence requests are always refused.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml;

namespace SBServer
{
    internal class Commands
    {
        internal const string _NO_DATA = "There is no data.";
        internal const string _SERVER_VERSION = "1.0.0.0";
        /// <summary>
        /// Lowest client version accepted at login (PRODUCT NeedClientVersion) when the data folder
        /// names none in NeedClientVersion.txt.
        /// </summary>
        internal const string _MIN_CLIENT_VERSION = "1.0";
        /// <summary>
        /// Login failure: the name of a property of the clients' Lang strings.
        /// </summary>
        internal const string _LOGIN_FAILED = "Common_Popup_Password_Incorrect_now";

        private readonly Server server;
        private readonly DataRunner data;

        public Commands(Server server)
        {
            this.server = server;
            data = new DataRunner(server.Config, server.DataFolder);
        }

        private sealed class Reply
        {
            public bool Code;
            public string Value;
            public Reply(bool code, string value) { Code = code; Value = value; }
        }

        private static Reply Ok(string value = "Success") => new Reply(true, value);
        private static Reply Fail(string value = _NO_DATA) => new Reply(false, value);

        public string Handle(string requestXml)
        {
            string function = null;
            Reply reply;
            try
            {
                var doc = new XmlDocument();
                doc.LoadXml(requestXml);
                XmlElement request = doc.DocumentElement;
                function = request["RequestFunction"]?.InnerText;
                XmlElement valueNode = request["RequestValue"];
                string value = valueNode == null ? null : valueNode.ChildNodes.OfType<XmlElement>().Any() ? valueNode.InnerXml : valueNode.InnerText;
                reply = Dispatch(function, request["RequestType"]?.InnerText, request["RequestMethod"]?.InnerText, request["RequestID"]?.InnerText, value);
            }
            catch (Exception ex)
            {
                reply = Fail(ex is DataRunner.RefusedException ? ex.Message : ex.GetType().Name + ": " + ex.Message);
            }
            return Write(function == "DATA" ? "DATA" : "GENERAL", reply);
        }

        private Reply Dispatch(string function, string type, string method, string id, string value)
        {
            switch (function)
            {
                case "CONFIG":
                    if (type == "Logout") return Logout(value);
                    return Config(type, method, id, value);
                case "MAPPING":
                case "TAGGING":
                    return Config(type, method, id, value, function == "TAGGING");
                case "SWITCHVIEW":
                    if (method == "LIST") return Ok(server.Config.GetSwitchViews(id));
                    if (method == "SET") { server.Config.SetSwitchViews(id, value); return Ok(); }
                    if (method == "DELETE") return server.Config.DeleteSwitchViews(id) ? Ok() : Fail();
                    break;
                case "IMAGE":
                    if (method == "LIST") return Ok(server.Images.List(id, Since(value)));
                    if (method == "DELETE")
                    {
                        int comma = (value ?? "").IndexOf(',');
                        return server.Images.Delete(id, value.Substring(0, Math.Max(comma, 0)), value.Substring(comma + 1)) ? Ok() : Fail();
                    }
                    break;
                case "DATA":
                    return Ok(data.Handle(type, method, id, value));
                case "COMMAND":
                    return Fail("This server runs no commands.");
            }
            // PRODUCT and login requests are told apart by their type.
            switch (type)
            {
                case "Version":
                    return Ok(_SERVER_VERSION);
                case "Code":
                    return Ok(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Seed", "Codes.xml")));
                case "ProductKey":
                case "ServerKey":
                case "Client":
                    return Fail("Licence requests are not served by this server.");
                case "NeedClientVersion":
                    return Ok(ReadText("NeedClientVersion.txt") ?? _MIN_CLIENT_VERSION);
                case "ClientVersion":
                    if (method == "SET") { File.WriteAllText(Path.Combine(server.DataFolder, "ClientVersion.txt"), value ?? ""); return Ok(); }
                    return ReadText("ClientVersion.txt") is string version ? Ok(version) : Fail();
                case "Login":
                    return Login(value);
                case "History":
                    return History(value);
            }
            return Fail("Unknown request: " + function + "/" + type + "/" + method);
        }

        #region Config

        private Reply Config(string type, string method, string id, string value, bool perUser = false)
        {
            if (!ConfigStore.IsType(type)) return Fail("Unknown config type: " + type);
            switch (method)
            {
                case "LIST":
                    return Ok(perUser ? server.Config.List(type, item => ConfigStore.Owner(item) == (id ?? "")) : server.Config.List(type));
                case "SYNC":
                    return Ok(server.Config.Sync(type, Since(value)));
                case "GETCompress":
                    string xml = server.Config.Get(type, id);
                    if (xml == null) return Fail();
                    return Ok(Compress(xml));
                case "SET":
                case "SETCompress":
                    if (perUser && value.StartsWith("<Tags>", StringComparison.Ordinal))
                    {
                        // A rename (007 ConfigDBManager.UpdateAllTag): <Tags> holds the old tag, then
                        // the new one; the user's tags named by the old one take the new name.
                        var doc = new XmlDocument();
                        doc.LoadXml(value);
                        var named = NamedTags((XmlElement)doc.DocumentElement.ChildNodes[0], id ?? "");
                        foreach (XmlElement tag in named)
                        {
                            tag["Name"].InnerText = doc.DocumentElement.ChildNodes[1]["Name"].InnerText;
                            server.Config.Set(type, null, tag.OuterXml, id ?? "");
                        }
                        return named.Count > 0 ? Ok() : Fail();
                    }
                    server.Config.Set(type, perUser ? null : id, method == "SET" ? value : Decompress(value), perUser ? id ?? "" : null);
                    return Ok();
                case "DELETE":
                    if (perUser)
                    {
                        // A new Tag (its own ID) names the tags to delete (007 ConfigDBManager.DeleteTag).
                        var doc = new XmlDocument();
                        doc.LoadXml(value);
                        var named = NamedTags(doc.DocumentElement, null);
                        named.ForEach(tag => server.Config.Delete(type, tag["ID"]?.InnerText));
                        return named.Count > 0 ? Ok() : Fail();
                    }
                    return server.Config.Delete(type, id) ? Ok() : Fail();
            }
            return Fail("Unknown method: " + method);
        }

        /// <summary>
        /// The stored tags of the given tag's ConfigType and Name, and of its Value when it has one;
        /// of one owner unless owner is null.
        /// </summary>
        private List<XmlElement> NamedTags(XmlElement given, string owner) =>
            server.Config.Items("Tag").Where(tag => ConfigStore.Value(tag, "ConfigType") == given["ConfigType"]?.InnerText && ConfigStore.Value(tag, "Name") == given["Name"]?.InnerText
                && (given["Value"] == null || ConfigStore.Value(tag, "Value") == given["Value"].InnerText) && (owner == null || ConfigStore.Owner(tag) == owner)).ToList();

        #endregion

        #region Login

        /// <summary>
        /// Checks LoginID and LoginPW (SHA-256 hex) of a &lt;Login&gt; against the stored users and
        /// answers the user's item XML.
        /// </summary>
        private Reply Login(string value)
        {
            var doc = new XmlDocument();
            doc.LoadXml(value);
            string loginID = doc.DocumentElement["LoginID"]?.InnerText;
            string loginPW = doc.DocumentElement["LoginPW"]?.InnerText;
            XmlElement user = server.Config.Items("User").FirstOrDefault(u =>
                ConfigStore.Value(u, "LoginID") == loginID && string.Equals(ConfigStore.Value(u, "LoginPW"), loginPW, StringComparison.OrdinalIgnoreCase));
            if (user == null) return Fail(_LOGIN_FAILED);
            Record(user["ID"]?.InnerText, loginID, doc.DocumentElement["HostName"]?.InnerText, doc.DocumentElement["IP"]?.InnerText, "Login");
            return Ok(user.OuterXml);
        }

        /// <summary>
        /// Records the LoginID of a &lt;Logout&gt; (sent when a program closes).
        /// </summary>
        private Reply Logout(string value)
        {
            var doc = new XmlDocument();
            doc.LoadXml(value);
            string loginID = doc.DocumentElement["LoginID"]?.InnerText;
            XmlElement user = server.Config.Items("User").FirstOrDefault(u => ConfigStore.Value(u, "LoginID") == loginID);
            Record(user?["ID"]?.InnerText, loginID, null, null, "Logout");
            return Ok();
        }

        private void Record(string userID, string loginID, string hostName, string ip, string situation)
        {
            File.AppendAllText(Path.Combine(server.DataFolder, "LoginHistory.txt"), string.Join("\t", DateTime.Now.ToString("yyyyMMdd\tHHmmss", CultureInfo.InvariantCulture),
                userID, loginID, hostName, ip, situation) + "\n");
        }

        /// <summary>
        /// Logins and logouts of a LoginID (all when empty) between FromDate and ToDate (yyyyMMdd), as
        /// &lt;LoginHistorys&gt;&lt;LoginHistory&gt;&lt;DATE/&gt;&lt;TIME/&gt;&lt;User_ID/&gt;&lt;LoginID/&gt;&lt;HostName/&gt;&lt;IP/&gt;&lt;SITUATION/&gt;....
        /// </summary>
        private Reply History(string value)
        {
            var doc = new XmlDocument();
            doc.LoadXml(value);
            string loginID = doc.DocumentElement["LoginID"]?.InnerText, from = doc.DocumentElement["FromDate"]?.InnerText ?? "", to = doc.DocumentElement["ToDate"]?.InnerText ?? "99999999";
            var sb = new StringBuilder("<LoginHistorys>");
            foreach (string[] e in (ReadText("LoginHistory.txt") ?? "").Split('\n').Select(l => l.Split('\t')).Where(e => e.Length == 7))
            {
                if (string.CompareOrdinal(e[0], from) < 0 || string.CompareOrdinal(e[0], to) > 0 || (!string.IsNullOrEmpty(loginID) && e[3] != loginID)) continue;
                sb.Append("<LoginHistory>");
                foreach (var (name, i) in new[] { ("DATE", 0), ("TIME", 1), ("User_ID", 2), ("LoginID", 3), ("HostName", 4), ("IP", 5), ("SITUATION", 6) })
                    sb.Append('<').Append(name).Append('>').Append(ConfigStore.Escape(e[i])).Append("</").Append(name).Append('>');
                sb.Append("</LoginHistory>");
            }
            return Ok(sb.Append("</LoginHistorys>").ToString());
        }

        #endregion

        #region Helpers

        private string ReadText(string name)
        {
            string file = Path.Combine(server.DataFolder, name);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        private static long Since(string value) => long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out long since) ? since : 0;

        internal static string Compress(string text)
        {
            using (var output = new MemoryStream())
            {
                using (var gzip = new GZipStream(output, CompressionMode.Compress)) { byte[] bytes = Encoding.UTF8.GetBytes(text); gzip.Write(bytes, 0, bytes.Length); }
                return Convert.ToBase64String(output.ToArray());
            }
        }

        internal static string Decompress(string base64)
        {
            using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(base64)), CompressionMode.Decompress))
            using (var reader = new StreamReader(gzip, Encoding.UTF8)) return reader.ReadToEnd();
        }

        /// <summary>
        /// The reply document; an XML value goes in as markup, any other value as text.
        /// </summary>
        private static string Write(string returnType, Reply reply)
        {
            var doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Return");
            doc.AppendChild(root);
            root.AppendChild(doc.CreateElement("ReturnType")).InnerText = returnType;
            root.AppendChild(doc.CreateElement("ReturnCode")).InnerText = reply.Code ? "1" : "0";
            if (reply.Value != null)
            {
                XmlElement value = (XmlElement)root.AppendChild(doc.CreateElement("ReturnValue"));
                string text = reply.Value.TrimStart('\uFEFF', ' ', '\r', '\n', '\t');
                if (text.StartsWith("<?xml", StringComparison.Ordinal)) text = text.Substring(text.IndexOf("?>", StringComparison.Ordinal) + 2);
                try
                {
                    if (!text.TrimStart().StartsWith("<", StringComparison.Ordinal)) throw new XmlException();
                    value.InnerXml = text;
                }
                catch (XmlException)
                {
                    value.InnerText = reply.Value;
                }
            }
            return root.OuterXml;
        }

        #endregion
    }
}
