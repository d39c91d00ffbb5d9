/*
 * Extension helpers that reach the PropertyGrid owning an item or item value, and look up styles
 * in one shared theme.
 */
using System.Windows;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Controls.WpfPropertyGrid.Themes;

namespace com.JALSAVAN.WPF.Controls.Controls
{
    public static class PropertyGridHelper
    {
        /// <summary>
        /// A public, writable static field, so replacing it changes the theme for every caller of
        /// GetStyle.
        /// </summary>
        public static ResourceDictionary PropertyGridTheme = new KaxamlTheme();

        public static PropertyGrid PropertyGrid(this PropertyItemValue propertyItemValue)
        {
            return propertyItemValue.ParentProperty.PropertyGrid();
        }

        public static PropertyGrid PropertyGrid(this PropertyItem propertyItem)
        {
            return propertyItem.Owner;
        }

        public static Style GetStyle(object key)
        {
            // Returns null when the key is missing or does not hold a Style.
            return PropertyGridTheme[key] as Style;
        }
    }
}
