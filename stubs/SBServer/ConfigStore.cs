// Replacement of the product's server for local runs and tests (not the real server): the config
// store. One XML file per item in <data>/Config/<Type>/<ID>.xml (modified time = change time),
// deletions logged in <data>/Config/<Type>/deleted.txt for SYNC; per-user switch views in
// <data>/Config/SwitchViews/<UserID>.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace SBServer
{
    internal class ConfigStore
    {
        internal const string _TIME_FORMAT = "yyyyMMddHHmmss";
        private const string _OWNER = "Owner";

        /// <summary>
        /// Columns of each type's list rows (the properties of the clients' "<Type>List" classes).
        /// </summary>
        private static readonly Dictionary<string, string[]> listColumns = new Dictionary<string, string[]>
        {
            { "User", new[] { "Name", "Description", "UserName", "LoginID", "UserRole" } },
            { "Adapter", new[] { "Name", "Description", "AdapterType", "DBMSType", "WebType" } },
            { "Dataset", new[] { "Name", "Description", "AdapterID", "DatasetType", "Interval" } },
            { "Template", new[] { "Name", "Description" } },
            { "View", new[] { "Name", "Description", "Width", "Height" } },
            { "ViewMap", new[] { "View", "User" } },
            { "Tag", new[] { "ConfigType", "Name", "Value" } },
        };
        private static readonly string[] commonColumns = { "ID", "Version", "Creator", "CreateDate", "Updater", "UpdateDate" };

        private readonly string root;
        private readonly object gate = new object();

        public ConfigStore(string dataFolder, string seedFolder)
        {
            root = Path.Combine(dataFolder, "Config");
            if (!Directory.Exists(root) && Directory.Exists(Path.Combine(seedFolder, "Config")))
            {
                foreach (string file in Directory.GetFiles(Path.Combine(seedFolder, "Config"), "*.xml", SearchOption.AllDirectories))
                {
                    var doc = new XmlDocument();
                    doc.Load(file);
                    Set(Path.GetFileName(Path.GetDirectoryName(file)), Path.GetFileNameWithoutExtension(file), doc.DocumentElement.OuterXml);
                }
            }
            Directory.CreateDirectory(root);
        }

        public static bool IsType(string type) => type != null && listColumns.ContainsKey(type);

        public static string Now() => DateTime.Now.ToString(_TIME_FORMAT, CultureInfo.InvariantCulture);

        private string Dir(string type) => Path.Combine(root, type);

        private string FileOf(string type, string id) => Path.Combine(Dir(type), Uri.EscapeDataString(id) + ".xml");

        #region Items

        public List<XmlElement> Items(string type)
        {
            lock (gate)
            {
                var list = new List<XmlElement>();
                if (!Directory.Exists(Dir(type))) return list;
                foreach (string file in Directory.GetFiles(Dir(type), "*.xml").OrderBy(f => f, StringComparer.Ordinal))
                {
                    var doc = new XmlDocument();
                    doc.Load(file);
                    list.Add(doc.DocumentElement);
                }
                return list;
            }
        }

        public string Get(string type, string id)
        {
            lock (gate)
            {
                if (string.IsNullOrEmpty(id) || !File.Exists(FileOf(type, id))) return null;
                var doc = new XmlDocument();
                doc.Load(FileOf(type, id));
                doc.DocumentElement.RemoveAttribute(_OWNER);
                return doc.DocumentElement.OuterXml;
            }
        }

        /// <summary>
        /// Stores an item under id (or the ID inside its XML); owner marks per-user items (Tag).
        /// </summary>
        public void Set(string type, string id, string xml, string owner = null)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            if (string.IsNullOrEmpty(id)) id = doc.DocumentElement["ID"]?.InnerText;
            if (string.IsNullOrEmpty(id)) throw new ArgumentException("The item has no ID.");
            if (owner != null) doc.DocumentElement.SetAttribute(_OWNER, owner);
            lock (gate)
            {
                Directory.CreateDirectory(Dir(type));
                File.WriteAllText(FileOf(type, id), doc.DocumentElement.OuterXml, new UTF8Encoding(false));
            }
        }

        public bool Delete(string type, string id)
        {
            lock (gate)
            {
                if (string.IsNullOrEmpty(id) || !File.Exists(FileOf(type, id))) return false;
                File.Delete(FileOf(type, id));
                File.AppendAllText(Path.Combine(Dir(type), "deleted.txt"), id + "\t" + Now() + "\n");
                return true;
            }
        }

        #endregion

        #region Replies

        /// <summary>
        /// List XML: &lt;Types&gt;&lt;Type&gt;&lt;ID/&gt;...&lt;/Type&gt;...; every row has ID and Version so it has at
        /// least two children (the clients' list parser reads a one-child row as a scalar).
        /// </summary>
        public string List(string type, Func<XmlElement, bool> filter = null)
        {
            var sb = new StringBuilder("<" + type + "s>");
            foreach (XmlElement item in Items(type))
            {
                if (filter != null && !filter(item)) continue;
                sb.Append('<').Append(type).Append('>');
                foreach (string column in commonColumns.Concat(listColumns[type]))
                {
                    string value = Value(item, column);
                    if (value != null || column == "Version")
                        sb.Append('<').Append(column).Append('>').Append(Escape(value)).Append("</").Append(column).Append('>');
                }
                sb.Append("</").Append(type).Append('>');
            }
            return sb.Append("</").Append(type).Append("s>").ToString();
        }

        /// <summary>
        /// SYNC reply: items changed or deleted at or after the given yyyyMMddHHmmss number.
        /// </summary>
        public string Sync(string type, long since)
        {
            var sb = new StringBuilder("<SYNC>");
            lock (gate)
            {
                if (Directory.Exists(Dir(type)))
                {
                    foreach (string file in Directory.GetFiles(Dir(type), "*.xml"))
                    {
                        if (long.Parse(File.GetLastWriteTime(file).ToString(_TIME_FORMAT, CultureInfo.InvariantCulture)) >= since)
                            sb.Append("<ITEM ID=\"").Append(Escape(Uri.UnescapeDataString(Path.GetFileNameWithoutExtension(file)))).Append("\" TYPE=\"UPDATED\"/>");
                    }
                    string log = Path.Combine(Dir(type), "deleted.txt");
                    if (File.Exists(log))
                    {
                        foreach (string[] entry in File.ReadAllLines(log).Select(l => l.Split('\t')).Where(e => e.Length == 2 && long.Parse(e[1]) >= since))
                        {
                            if (!File.Exists(FileOf(type, entry[0])))
                                sb.Append("<ITEM ID=\"").Append(Escape(entry[0])).Append("\" TYPE=\"DELETED\"/>");
                        }
                    }
                }
            }
            return sb.Append("<SERVERTIME DATETIME=\"").Append(Now()).Append("\"/></SYNC>").ToString();
        }

        #endregion

        #region Per-user switch views

        private string SwitchViewsFile(string userID) => Path.Combine(root, "SwitchViews", Uri.EscapeDataString(userID ?? "") + ".xml");

        public string GetSwitchViews(string userID)
        {
            lock (gate) return File.Exists(SwitchViewsFile(userID)) ? File.ReadAllText(SwitchViewsFile(userID)) : "<SwitchViews />";
        }

        public void SetSwitchViews(string userID, string xml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            lock (gate)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(SwitchViewsFile(userID)));
                File.WriteAllText(SwitchViewsFile(userID), doc.DocumentElement.OuterXml, new UTF8Encoding(false));
            }
        }

        public bool DeleteSwitchViews(string userID)
        {
            lock (gate)
            {
                if (!File.Exists(SwitchViewsFile(userID))) return false;
                File.Delete(SwitchViewsFile(userID));
                return true;
            }
        }

        #endregion

        #region Helpers

        public static string Owner(XmlElement item) => item.GetAttribute(_OWNER);

        /// <summary>
        /// A top-level element's text, else the text of Properties/Property[Name=name]/Value when it
        /// is a plain value (not a nested collection); null when absent.
        /// </summary>
        public static string Value(XmlElement item, string name)
        {
            if (item[name] != null && !item[name].HasChildNodes) return "";
            if (item[name] != null && item[name].ChildNodes.Count == 1 && !(item[name].FirstChild is XmlElement)) return item[name].InnerText;
            if (item["Properties"] == null) return null;
            foreach (XmlNode property in item["Properties"].ChildNodes)
            {
                if (property is XmlElement p && p["Name"]?.InnerText == name && p["Value"] != null && !(p["Value"].FirstChild is XmlElement))
                    return p["Value"].InnerText;
            }
            return null;
        }

        public static string Escape(string text) => text == null ? "" : System.Security.SecurityElement.Escape(text);

        #endregion
    }
}
