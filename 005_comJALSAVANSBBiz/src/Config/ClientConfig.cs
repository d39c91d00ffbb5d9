using System.Collections.Generic;
using System.Xml;

using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// List Only Config Item Base
    /// </summary>
    public class ListOnlyItemBase : IListOnlyItem, IConfigItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ListOnlyItemBase()
        {
            // Each instance starts with an ID from ConfigHelper.GetNewConfigID. Load or the ID
            // setter can replace it later.
            ID = ConfigHelper.GetNewConfigID();
        }

        /// <summary>
        /// ID
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// XML 문자열을 받아 속성에 값을 설정한다.
        /// </summary>
        public void Load(string xml)
        {
            // Load fills this instance's properties in place and does not create a new object.
            ConfigHelper.XmlDeserialize(xml, this);
        }

        /// <summary>
        /// 구성 XML 문자열을 반환한다.
        /// </summary>
        public string Save()
        {
            // Save and SaveXml serialize in the same way, and Save only turns the document into a
            // string. A change to the serialized properties shows up in both.
            return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
        }

        /// <summary>
        /// 구성 XML을 반환한다.
        /// </summary>
        public XmlDocument SaveXml()
        {
            return ConfigHelper.XmlSerialize(this);
        }
    }

    /// <summary>
    /// Client Config Item
    /// </summary>
    public class Client : ListOnlyItemBase
    {   
        /// <summary>
        /// Constructor
        /// </summary>
        public Client() { }       

        /// <summary>
        /// Constructor
        /// </summary>
        public Client(string id, string hostname, string ip) 
        {
            // The base constructor runs first and generates an ID, which this line then replaces.
            // Passing null for id leaves ID null.
            this.ID = id;
            this.HostName = hostname;
            this.IP = ip;
        }

        /// <summary>
        /// Host Name
        /// </summary>
        public string HostName
        {
            get;
            set;
        }

        /// <summary>
        /// IP Address
        /// </summary>
        public string IP
        {
            get;
            set;
        }      
    }


    /// <summary>
    /// UserList Config Item
    /// </summary>
    public class UserList : ListItemBase
    {
        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Description
        /// </summary>
        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// 사용자이름(한글)
        /// </summary>
        public string UserName
        {
            get;
            set;
        }

        /// <summary>
        /// 계정(입력항목 영어)
        /// </summary>
        public string LoginID
        {
            get;
            set;
        }

        /// <summary>
        /// 권한
        /// </summary>
        public string UserRole
        {
            get;
            set;
        }      
    }

    /// <summary>
    /// Logout Config Item
    /// </summary>
    public class Logout : IConfigItem
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public Logout() { }

        /// <summary>
        /// Unique Id
        /// </summary>
        public string ID
        {
            // Logout does not derive from ListOnlyItemBase, so no ID is generated. ID stays null
            // until it is set or loaded.
            get;
            set;
        }

        /// <summary>
        /// 로그인 사용자 Id
        /// </summary>
        public string LoginID
        {
            get;
            set;
        }

        /// <summary>
        /// XML 문자열을 받아 속성에 값을 설정한다.
        /// </summary>
        public void Load(string xml)
        {
            // Load fills this instance in place. Properties missing from the XML keep their
            // current values only as far as ConfigHelper.XmlDeserialize leaves them.
            ConfigHelper.XmlDeserialize(xml, this);
        }

        /// <summary>
        /// 구성 XML 문자열을 반환한다.
        /// </summary>
        public string Save()
        {
            return XmlHelper.GetXmlString(ConfigHelper.XmlSerialize(this));
        }

        /// <summary>
        /// 구성 XML을 반환한다.
        /// </summary>
        public XmlDocument SaveXml()
        {
            return ConfigHelper.XmlSerialize(this);
        }
    }
}
