/*
 * Describes a named group with two property collections, read from XML by Load and written by
 * ConfigHelper serialization, which Save returns as a string and SaveXml as a document.
 */
using System.Xml;
using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
	/// <summary>
	/// Builder ElementGroup 정보를 표현하는 아이템
	/// </summary>
	public class ElementGroup : IConfigItem
	{
		#region 생성자
		public ElementGroup()
		{
			this.ID = ConfigHelper.GetNewConfigID();
			// Collections start empty, not null, so entries can be added without a Load.
			this.Properties = new PropertyCollection();
			this.Elements = new PropertyCollection();
		}
		#endregion

		#region IConfigItem 구현
		public string ID { get; set; }
		public string Name { get; set; }
		public PropertyCollection Properties { get; set; }
		public PropertyCollection Elements { get; set; }

		public void Load(string xml)
		{
			ConfigHelper.XmlDeserialize(xml, this);
		}

		public string Save()
		{
			return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
		}

		public XmlDocument SaveXml()
		{
			return ConfigHelper.XmlSerialize(this);
		}
		#endregion
	}
}
