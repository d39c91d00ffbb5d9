/*
 * Holds Dataset config items keyed by ID and moves them to and from XML through ConfigHelper,
 * which derives the item type by dropping this class name's trailing s.
 */
using System.Collections.Generic;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class Datasets : IConfigCollection
    {
        #region 생성자 / 소멸자

        public Datasets()
        {
            Items = new Dictionary<string, object>();
        }

        #endregion

        #region 프로퍼티

        public Dictionary<string, object> Items { get; set; }

        #endregion

        #region 메소드

        public void Load(string xml)
        {
            ConfigHelper.XmlDeserialize(xml, this);
        }

        public string Save()
        {
            return ConfigHelper.XmlSerialize(this);
        }

        #endregion
    }
}
