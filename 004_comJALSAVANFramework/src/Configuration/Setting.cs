using System;

namespace com.JALSAVAN.Framework.Configuration
{
    /// <summary>
    /// One named setting. Value is a text or a nested SettingCollection. AppConfigManager
    /// (de)serialises every public property, so only Name and Value are public.
    /// </summary>
    public class Setting
    {
        public Setting()
        {
        }

        public Setting(string name)
        {
            this.Name = name;
        }

        public Setting(string name, object value)
        {
            this.Name = name;
            this.Value = value;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }
}
