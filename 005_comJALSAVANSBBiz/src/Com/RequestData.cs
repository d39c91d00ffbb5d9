using System;
using System.Collections.Specialized;
using System.Reflection;
using System.Xml;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.Framework.Utility;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Com
{
	/// <summary>
	/// Server에게 요청하는 Data
	/// </summary>
	public class RequestData
	{
		#region ** 생성자 **
		public RequestData()
		{
			// Requests are sent uncompressed unless a caller sets this flag.
			this.IsCompressed = false;
		}
		#endregion

		#region ** 전송 data **
		/// <summary>
		/// Xml string Request tag
		/// </summary>
		public const string XML_REQUEST = "Request";

		public string RequestFunction
		{
			get;
			set;
		}

		public string RequestType
		{
			get;
			set;
		}

		public string RequestMethod
		{
			get;
			set;
		}


		/// <summary>
		/// 요청 ID
		/// </summary>
		/// <remarks>REQUEST_VALUE가 요청하면 요청될 대상 ID, REQUEST_COLLECTION 요청이면 요청될 컬렉션 ID
		/// REQUEST_DATASET이면 요청될 데이터셋 ID 코맨드를 처리해서 요청해야하는 경우 처리할 대상의 ID
		/// </remarks>
		public string RequestID
		{
			get;
			set;
		}

		/// <summary>
		/// 요청 값
		/// </summary>
		public string RequestValue
		{
			get;
			set;
		}

		/// <summary>
		/// 압축여부
		/// </summary>
		public bool IsCompressed
		{
			get;
			set;
		}
		#endregion

		#region ** 멤버 메서드 **
		/// <summary>
		/// Xml string 문자열로부터 객체를 로드합니다.
		/// </summary>
		/// <param name="xml">Xml string 문자열</param>
		public void Load(string xml)
		{
			XmlDocument doc = null;
			try
			{
				doc = new XmlDocument();
				doc.LoadXml(xml);

				// Each public property is filled from the child element with the same name, so
				// element names must match property names exactly.
				foreach (PropertyInfo prop in this.GetType().GetProperties())
				{
					// Properties without a matching element keep their current values. The
					// element's InnerXml is assigned as a string, so a non-string property would
					// make SetValue throw, and that is only logged.
					if (doc.DocumentElement.SelectSingleNode(prop.Name) != null)
						prop.SetValue(this, doc.DocumentElement.SelectSingleNode(prop.Name).InnerXml, null);
				}
			}
			catch (Exception ex)
			{
				// A parse failure is logged and not rethrown, so the object can be left partly
				// loaded.
				LogManager.WriteException(ex);
			}
			finally
			{
				doc = null;
			}
		}

		/// <summary>
		/// 객체로부터 전송을 위한 Xml 문자열로 변환합니다.
		/// </summary>
		/// <returns>전송할 Xml 문자열을 가지는 컬렉션</returns>
		public NameValueCollection Save()
		{
			XmlDocument xmlDoc = null;
			NameValueCollection nvc = null;
			string xml = null;

			try
			{
				xmlDoc = new XmlDocument();

				// This overwrites RequestValue with its compressed form, so calling Save twice
				// compresses the value twice.
				if (this.IsCompressed == true)
					this.RequestValue = TextHelper.CompressGZip(this.RequestValue);

				XmlNode xmlNode = XmlHelper.GetXmlNode(xmlDoc, XML_REQUEST);
				// Null fields are left out of the message entirely instead of being written as
				// empty elements.
				if (this.RequestFunction != null)
					xmlNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, XML_REQUEST_FUNCTION, this.RequestFunction));
				if (this.RequestType != null)
					xmlNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, XML_REQUEST_TYPE, this.RequestType));
				if (this.RequestMethod != null)
					xmlNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, XML_REQUEST_METHOD, this.RequestMethod));
				if (this.RequestID != null)
					xmlNode.AppendChild(XmlHelper.GetXmlNode(xmlDoc, XML_REQUEST_ID, this.RequestID));
				if (this.RequestValue != null)
					xmlNode.AppendChild(XmlHelper.GetXmlNodeWithSub(xmlDoc, XML_REQUEST_VALUE, this.RequestValue));
				// The version element is always added, with a fixed value.
				xmlNode.AppendChild(XmlHelper.GetXmlNodeWithSub(xmlDoc, XML_REQUEST_VERSION, "201403110"));

				xmlDoc.AppendChild(xmlNode);

				xml = XmlHelper.GetXmlString(xmlDoc);

				nvc = new NameValueCollection();
				// The XML is sent under the key "XML".
				nvc.Add("XML", xml);
			}
			catch (Exception ex)
			{
				LogManager.WriteException(ex);
			}
			finally
			{
				xml = null;
				xmlDoc = null;
			}

			// This is null when building the message threw, so callers must check before sending.
			return nvc;
		}
		#endregion

		#region CONST
		/// <summary>
		/// Xml string Request Function tag
		/// </summary>
		public const string XML_REQUEST_FUNCTION = "RequestFunction";

		/// <summary>
		/// Xml string Request Type tag
		/// </summary>
		public const string XML_REQUEST_TYPE = "RequestType";

		/// <summary>
		/// Xml string Request Method tag
		/// </summary>
		public const string XML_REQUEST_METHOD = "RequestMethod";

		/// <summary>
		/// Xml string Request ID tag
		/// </summary>
		public const string XML_REQUEST_ID = "RequestID";

		/// <summary>
		/// Xml string Request Value tag
		/// </summary>
		public const string XML_REQUEST_VALUE = "RequestValue";

		/// <summary>
		/// Xml string Request Version tag
		/// </summary>
		public const string XML_REQUEST_VERSION = "RequestVersion";
		#endregion
	}
}
