/*
 * An attribute that carries one flag, IsIgnore, set when the attribute is applied.
 */
using System;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class PropertyIgnoreAttribute : Attribute
    {
        public bool IsIgnore { get; private set; }
        public PropertyIgnoreAttribute(bool IsIgnore)
        {
            this.IsIgnore = IsIgnore;
        }
    }
}
