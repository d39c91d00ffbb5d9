/*
 * An attribute that carries one category string; Property marks its Category member with it as
 * ConfigType("Category").
 */
using System;

namespace com.JALSAVAN.SB.Biz.Config.PropertyItem
{
    public class ConfigTypeAttribute : Attribute
    {
        public ConfigTypeAttribute(string category)
        {
            this.Category = category;
        }
        public string Category { get; set; }
    }
}
