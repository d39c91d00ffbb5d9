/*
 * Views is an IConfigCollection built the same way as Templates: an Items dictionary created empty
 * in the constructor, read by Load and written by Save, both through ConfigHelper. SwitchViewList
 * and SwitchView each carry View and OrderNo strings. The first is a ListItemBase, and the second
 * is a ListOnlyItemBase.
 */
using System.Collections.Generic;

namespace com.JALSAVAN.SB.Biz.Config
{
    public class Views : IConfigCollection
    {
        #region Propereties

        public Dictionary<string, object> Items { get; set; }

        #endregion

        #region Constructors
        public Views()
        {
            Items = new Dictionary<string, object>();
        }
        #endregion

        #region Method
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

    public class SwitchViewList : ListItemBase
    {
        public string View { get; set; }
        public string OrderNo { get; set; }
    }

    public class SwitchView : ListOnlyItemBase
    {
        #region Constructors
        public SwitchView()
        { }

        /// <summary>
        /// Sets both values in one step; the parameterless constructor leaves them null.
        /// </summary>
        public SwitchView(string view, string orderNo)
        {
            this.View = view;
            this.OrderNo = orderNo;
        }
        #endregion

        public string View { get; set; }
        public string OrderNo { get; set; }
    }
}
