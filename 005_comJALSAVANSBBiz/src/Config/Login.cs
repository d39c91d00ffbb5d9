using System.Xml;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// Agent Login 정보
	/// </summary>
	public class Login : IConfigItem
	{
		#region 생성자
		/// <summary>
		/// The parameterless constructor lets the config serializer create an empty instance before
		/// filling it.
		/// </summary>
		public Login()
		{
		}

		/// <summary>
		/// 생성자
		/// </summary>
		/// <param name="id">설정 ID</param>
		/// <param name="hostname">호스트명</param>
		/// <param name="ip">IP</param>
		/// <param name="loginID">로그인 ID</param>
		/// <param name="loginPW">로그인 암호</param>
		public Login(string id, string hostname, string ip, string loginID, string loginPW)
		{
			// The values are stored as given; nothing here checks or encodes them.
			this.ID = id;
			this.HostName = hostname;
			this.IP = ip;
			this.LoginID = loginID;
			this.LoginPW = loginPW;
		}
		#endregion

		#region Property
		/// <summary>
		/// 설정 ID
		/// </summary>
		public string ID { get; set; }

		/// <summary>
		/// 호스트명
		/// </summary>
		public string HostName { get; set; }

		/// <summary>
		/// IP
		/// </summary>
		public string IP { get; set; }

		/// <summary>
		/// 로그인 ID
		/// </summary>
		public string LoginID { get; set; }

		/// <summary>
		/// 로그인 암호
		/// </summary>
		public string LoginPW { get; set; }
		#endregion

		#region IConfigItem 구현
		/// <summary>
		/// Xml string으로부터 Login 데이터를 로드합니다.
		/// </summary>
		/// <param name="xml">Xml string</param>
		public void Load(string xml)
		{
			// Fills this instance in place from the XML, overwriting the current property values.
			ConfigHelper.XmlDeserialize(xml, this);
		}

		/// <summary>
		/// Login 데이터를 Xml string 형식으로 반환합니다.
		/// </summary>
		/// <returns>Xml string</returns>
		public string Save()
		{
			// Gives the same document as SaveXml, returned as a string.
			return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
		}

		public XmlDocument SaveXml()
		{
			return ConfigHelper.XmlSerialize(this);
		}
		#endregion
	}
}
