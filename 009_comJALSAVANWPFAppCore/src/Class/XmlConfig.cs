/*
 * Keeps string settings in an XML file as nested Node elements with a Name attribute under a Root
 * element, with the setting held in a Value attribute. The constructor makes sure the folder and
 * file exist, then loads the document once. SaveValue walks the name path and creates missing
 * nodes, then writes the whole file. GetValue and ContainNode walk the same path without creating
 * anything. For example, SaveValue("800", "Window", "Width") yields
 * Root/Node[Name=Window]/Node[Name=Width] with Value="800".
 */
using System.Linq;
using System.Xml;
using System.IO;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public class XmlConfig
    {
        /// <summary>
        /// This in-memory document is shared by all methods; changes other programs make to the
        /// file after loading are not seen.
        /// </summary>
        private XmlDocument xmldoc;
        private string xmlFilePath;
        public XmlConfig(string path, string fileName)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            xmlFilePath = Path.Combine(path, fileName);
            if (!File.Exists(xmlFilePath))
            {
                CreateXmlFile(xmlFilePath);
            }
            xmldoc = new XmlDocument();
            // With no resolver, external resources such as DTDs are not fetched while loading.
            xmldoc.XmlResolver = null;
            xmldoc.Load(xmlFilePath);
        }

        public void SaveValue(string value, params string[] nodeNames)
        {
            XmlElement xmlElement = xmldoc.DocumentElement;
            foreach (string nodeName in nodeNames)
            {
                // Null or empty names are skipped, so SaveValue("x", "A", "") writes onto node A
                // itself.
                if (!TypeHelper.IsNullEmpty(nodeName))
                {
                    XmlElement node = FindNode(xmlElement, nodeName);
                    if (node == null)
                    {
                        node = xmldoc.CreateElement("Node");
                        XmlAttribute attrName = xmldoc.CreateAttribute("Name");
                        attrName.Value = nodeName;
                        node.Attributes.Append(attrName);
                        xmlElement.AppendChild(node);
                    }
                    xmlElement = node;
                }
            }
            // With no names at all, the Value attribute goes on the Root element.
            XmlAttribute attr = xmlElement.GetAttributeNode("Value");
            if (attr == null)
            {
                attr = xmldoc.CreateAttribute("Value");
                xmlElement.Attributes.Append(attr);
            }
            attr.Value = value;
            xmldoc.Save(xmlFilePath);
        }
        /// <summary>
        /// Returns defaultValue when any node on the path is missing or the last node has no Value
        /// attribute. Unlike SaveValue, empty names are not skipped here; they look for a node
        /// whose Name is "".
        /// </summary>
        public string GetValue(string defaultValue, params string[] nodeNames)
        {
            XmlElement xmlElement = xmldoc.DocumentElement;
            foreach (string nodeName in nodeNames)
            {
                XmlElement node = FindNode(xmlElement, nodeName);
                if (node == null)
                {
                    return defaultValue;
                }
                xmlElement = node;
            }
            XmlAttribute attr = xmlElement.GetAttributeNode("Value");
            if (attr == null)
            {
                return defaultValue;
            }
            return attr.Value;
        }


        /// <summary>
        /// 是否包含节点
        /// </summary>
        /// <param name="nodeNames"></param>
        /// <returns></returns>
        public bool ContainNode(params string[] nodeNames)
        {
            XmlElement xmlElement = xmldoc.DocumentElement;
            // Any exception while walking the path is reported as false instead of being passed
            // on.
            try
            {
                foreach (string nodeName in nodeNames)
                {
                    XmlElement node = FindNode(xmlElement, nodeName);//解决异常当文档无此节点时
                    if (node == null)
                    {
                        return false;
                    }
                    xmlElement = node;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 查找名称匹配的子节点
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        private static XmlElement FindNode(XmlElement parent, string nodeName)
        {
            // Only direct children are searched, null is matched as an empty name, and the first
            // matching Node wins if names repeat.
            string name = nodeName ?? string.Empty;
            foreach (XmlNode child in parent.ChildNodes)
            {
                XmlElement element = child as XmlElement;
                if (element != null && element.Name == "Node" && element.HasAttribute("Name") && element.GetAttribute("Name") == name)
                {
                    return element;
                }
            }
            return null;
        }
        /// <summary>
        /// 创建Xml保存配置
        /// </summary>
        /// <param name="filePath"></param>
        private static void CreateXmlFile(string filePath)
        {
            var doc = new XmlDocument();
            XmlDeclaration xmlDeclaration = doc.CreateXmlDeclaration("1.0", "UTF-8", null);

            // A new document has no DocumentElement, so root is null and InsertBefore appends the
            // declaration; Root is then added after it.
            XmlElement root = doc.DocumentElement;
            doc.InsertBefore(xmlDeclaration, root);
            XmlNode RootNode = doc.CreateElement("Root");
            doc.AppendChild(RootNode);
            doc.Save(filePath);
        }
    }
}
