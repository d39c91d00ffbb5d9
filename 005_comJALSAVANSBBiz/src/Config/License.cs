using System.Xml;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// License 정보
	/// </summary>
	public class License : IConfigItem
	{
		#region 생성자
		/// <summary>
		/// The parameterless constructor is needed for deserialization.
		/// </summary>
		public License()
		{
		}

		/// <summary>
		/// 생성자
		/// </summary>
		public License(string expiredDate, string maxHost)
		{
			// ID is not set here and stays null until a Load sets it.
			this.ExpiredDate = expiredDate;
			this.MaxHost = maxHost;
		}
		#endregion

		#region Property
		/// <summary>
		/// 설정 ID
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// 만료일이
		/// </summary>
		public string ExpiredDate { get; set; }

		/// <summary>
		/// 최대 호스트 수
		/// </summary>
		public string MaxHost { get; set; }
		#endregion

		#region IConfigItem 구현
		/// <summary>
		/// Xml string으로부터 License 데이터를 로드합니다.
		/// </summary>
		/// <param name="xml">Xml string</param>
		public void Load(string xml)
		{
			// Overwrites the current values from the XML.
			ConfigHelper.XmlDeserialize(xml, this);
		}

		/// <summary>
		/// License 데이터를 Xml string 형식으로 반환합니다.
		/// </summary>
		/// <returns>Xml string</returns>
		public string Save()
		{
			// Same document as SaveXml, returned as a string.
			return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
		}

		public XmlDocument SaveXml()
		{
			return ConfigHelper.XmlSerialize(this);
		}
		#endregion
	}
}
