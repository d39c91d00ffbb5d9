using System.Xml;

using com.JALSAVAN.Framework.XML;

namespace com.JALSAVAN.SB.Biz.Config
{
    /// <summary>
    /// 로그인 History Config Item
    /// </summary>
    public class LoginHistory : IConfigItem
    {
        #region Constructor
        /// <summary>
        /// 기본 Constructor
        /// </summary>
        public LoginHistory(){}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="loginID">로그인 사용자 ID</param>
        /// <param name="fromDate">시작일자</param>
        /// <param name="toDate">종료일자</param>
        public LoginHistory(string loginID, string fromDate, string toDate)
        {
            // This constructor does not set ID, so it stays null until assigned or loaded. Nothing
            // generates one here, unlike in ListOnlyItemBase.
            this.LoginID = loginID;
            this.FromDate = fromDate;
            this.ToDate = toDate;
        }
        #endregion

        #region Public Property
        /// <summary>
        /// Unique Id
        /// </summary>
        public string ID
        {
            get;
            set;
        }

        /// <summary>
        /// 로그인 사용자 ID
        /// </summary>
        public string LoginID
        {
            get;
            set;
        }

        /// <summary>
        /// 시작일자
        /// </summary>
        public string FromDate        
        {
            // FromDate and ToDate are plain strings. Nothing here parses them or checks that
            // FromDate comes before ToDate; the caller owns their format.
            get;
            set;
        }

        /// <summary>
        /// 종료일자
        /// </summary>
        public string ToDate
        {
            get;
            set;
        }
        #endregion
        
        #region Public Method
        /// <summary>
        /// XML 문자열을 받아 속성에 값을 설정한다.
        /// </summary>
        public void Load(string xml)
        {            
            // Load writes the parsed values into this instance and does not return a new item.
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
        #endregion        
    }
}
