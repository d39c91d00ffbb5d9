using System.Xml;

namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// ConfigItem 객체들의 인터페이스
	/// </summary>
	public interface IConfigItem
	{
		/// <summary>
		/// Config items are identified by ID and round-trip through XML.
		/// </summary>
		string ID { get; set; }
		void Load(string xml);
		string Save();
		XmlDocument SaveXml();
	}
}
