#region Comment

// ----------------------------------------------------------------
//
// File name : XmlHelper.cs
// Purpose   : XmlDocument building and reading helpers
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.Data;
using System.IO;
using System.Xml;

namespace com.JALSAVAN.Framework.XML
{
    /// <summary>
    /// Text values are stored as element text, so the document escapes them exactly once when
    /// written and the parser unescapes them exactly once on InnerText: a value reads back as it
    /// was written ("R&amp;D" stays "R&amp;D" over any number of saves).
    /// </summary>
    public static class XmlHelper
    {
        #region " Create "

        /// <summary>
        /// New empty element (not yet appended).
        /// </summary>
        public static XmlNode GetXmlNode(XmlDocument xmlDoc, string nodeName)
        {
            return xmlDoc.CreateElement(nodeName);
        }

        /// <summary>
        /// New element whose text is the value.
        /// </summary>
        public static XmlNode GetXmlNode(XmlDocument xmlDoc, string nodeName, string nodeValue)
        {
            XmlNode node = xmlDoc.CreateElement(nodeName);
            node.InnerText = nodeValue;
            return node;
        }

        /// <summary>
        /// New element whose content is the value taken as XML markup, so an XML payload nests as
        /// sub elements. A value that is not well-formed markup is stored as text.
        /// </summary>
        public static XmlNode GetXmlNodeWithSub(XmlDocument xmlDoc, string nodeName, string nodeValue)
        {
            XmlNode node = xmlDoc.CreateElement(nodeName);
            try
            {
                node.InnerXml = nodeValue;
            }
            catch (XmlException)
            {
                node.InnerText = nodeValue;
            }
            return node;
        }

        /// <summary>
        /// The document as text, without an XML declaration (so it can be nested again).
        /// </summary>
        public static string GetXmlString(XmlDocument xmlDoc)
        {
            return xmlDoc.OuterXml;
        }

        #endregion " Create "

        #region " Read "

        /// <summary>
        /// Decode of a value already taken from InnerText. The parser has already turned the
        /// escapes that GetXmlNode wrote back into text, so the value is returned as it is;
        /// decoding again would change text that really contains "&amp;lt;" and the like.
        /// </summary>
        public static string GetXmlDecode(string value)
        {
            return value;
        }

        /// <summary>
        /// Applied to a whole reply document before it is parsed. Every escape in a well-formed
        /// document is needed by the parser, so the text is passed through unchanged.
        /// </summary>
        public static string GetXmlDecodeAmp(string xml)
        {
            return xml;
        }

        /// <summary>
        /// InnerText of the node; null when there is no node.
        /// </summary>
        public static string GetXmlNodeInnterText(XmlNode node)
        {
            return (node == null) ? null : node.InnerText;
        }

        /// <summary>
        /// Reads the XML text (schema inferred) into the DataSet.
        /// </summary>
        public static void LoadDataSetByXmlString(DataSet dataSet, string xml)
        {
            using (StringReader reader = new StringReader(xml))
            {
                dataSet.ReadXml(reader);
            }
        }

        #endregion " Read "
    }
}
