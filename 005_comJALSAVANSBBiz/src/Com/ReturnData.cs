/*
 * Turns a reply XML, whose root holds ReturnType, ReturnCode and an optional ReturnValue, into
 * properties. Load does the parsing. The xml constructor calls Load while IsCompressed is still
 * false, so a compressed reply needs the empty constructor, then IsCompressed set true, then Load,
 * which runs the value through TextHelper.DecompressGZip. Parse errors are logged, not thrown.
 */
using System;
using System.Xml;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.SB.Common;

namespace com.JALSAVAN.SB.Biz.Com
{
    #region Define class
    public class ReturnData
    {
        public const string XML_RETURN = "Return";
        public const string XML_RETURN_TYPE = "ReturnType";
        public const string XML_RETURN_CODE = "ReturnCode";
        public const string XML_RETURN_VALUE = "ReturnValue";

        public ReturnData()
        {
            IsCompressed = false;
            WebError = ComHelper.WEB_ERROR.Etc;
        }

        public ReturnData(string xml)
        {
            IsCompressed = false;
            WebError = ComHelper.WEB_ERROR.Etc;
            
            Load(xml);
        }

        public string ReturnType { get; private set; }

        public bool ReturnCode { get; set; }

        public string ReturnValue { get; set; }

        public bool IsCompressed { get; set; }

        public ComHelper.WEB_ERROR WebError { get; set; }

        public void Load(string xml)
        {
            XmlDocument xmldoc = null;

            try
            {
                // Null or empty input skips parsing and leaves every property unchanged, with
                // nothing logged.
                if (xml != null && xml.Length > 0)
                {
                    xmldoc = new XmlDocument();
                    xmldoc.LoadXml(xml);

                    // A missing ReturnType or ReturnCode element throws on InnerText; the catch
                    // logs it, possibly after ReturnType was already set.
                    ReturnType = xmldoc.DocumentElement.SelectSingleNode(XML_RETURN_TYPE).InnerText;
                    // True only for text that is exactly "1".
                    ReturnCode = (xmldoc.DocumentElement.SelectSingleNode(XML_RETURN_CODE).InnerText == "1") ? true : false;

                    if (xmldoc.DocumentElement.SelectSingleNode(XML_RETURN_VALUE) != null)
                    {
                        // InnerXml keeps child markup, so nested elements come back as an XML
                        // string.
                        ReturnValue = xmldoc.DocumentElement.SelectSingleNode(XML_RETURN_VALUE).InnerXml;
                    }
                    else
                    {
                        ReturnValue = null;
                    }
                    
                    if (IsCompressed)
                    {
                        ReturnValue = TextHelper.DecompressGZip(ReturnValue);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.WriteException(ex);
            }
            finally
            {
                xmldoc = null;
            }
        }
    }
    #endregion
}
