/*
 * Describes one writable property shown in PropertyGrid. It keeps the PropertyInfo, derives a
 * display name and description from attributes, and picks the TemplateName that
 * BaseDataEditorsTemplateSelector looks up in the editors dictionary. The constructor decides the
 * template once: first known WPF types, then the two editor attributes, then the "Normal"
 * fallback. ComboBoxEdit rows for the three font enums also get an ItemsSource of names.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System;
    using System.Collections;
    using System.Linq;
    using System.ComponentModel;
    using System.Reflection;
    using WPF.AppCore.Attributes;
    using com.JALSAVAN.WPF.DevExpress.PropertyGrid;
    #endregion
    public class PropertyFiled
    {
        public PropertyFiled(PropertyInfo pInfo)
        {
            PropertyInfo = pInfo;
            FieldName = pInfo.Name;
            Type type = pInfo.PropertyType;
            // The type checks use exact equality, so a property declared as SolidColorBrush rather
            // than Brush skips "BrushEdit" and falls through to the attribute checks.
            if (type == typeof(System.Windows.Media.Color))
            {
                TemplateName = "ColorEdit";
            }
            else if (type == typeof(System.Windows.Media.Brush))
            {
                TemplateName = "BrushEdit";
            }
            else if (type == typeof(System.Windows.Media.FontFamily))
            {
                TemplateName = "FontEdit";
            }
            else if (type == typeof(System.Windows.FontWeight))
            {
                TemplateName = "ComboBoxEdit";
                // Lists the names of FontWeights' public properties, such as "Bold" or "Normal";
                // the combo box offers these names, not FontWeight values.
                ItemsSource = typeof(System.Windows.FontWeights).GetProperties().Select(p => p.Name).ToArray();
            }
            else if (type == typeof(System.Windows.FontStyle))
            {
                TemplateName = "ComboBoxEdit";
                ItemsSource = typeof(System.Windows.FontStyles).GetProperties().Select(p => p.Name).ToArray();
            }
            else if (type == typeof(System.Windows.FontStretch))
            {
                TemplateName = "ComboBoxEdit";
                ItemsSource = typeof(System.Windows.FontStretches).GetProperties().Select(p => p.Name).ToArray();
            }
            else if (GetAttribute<DXPropertyEditorAttribute>() != null)
            {
                var attribute=GetAttribute<DXPropertyEditorAttribute>();
                TemplateName = attribute.EditorType;
            }
            else if (GetAttribute<System.Windows.Controls.WpfPropertyGrid.PropertyEditorAttribute>() != null)
            {
                System.Windows.Controls.WpfPropertyGrid.PropertyEditorAttribute attribute = GetAttribute<System.Windows.Controls.WpfPropertyGrid.PropertyEditorAttribute>();
                string EditorType=attribute.EditorType;
                // IndexOf must be greater than 0, so "SliderEditor" has to appear after some
                // prefix, such as a namespace. Every other editor type becomes a combo box, with
                // no ItemsSource set here.
                if (EditorType.IndexOf("SliderEditor") > 0)
                {
                    TemplateName = "TrackBarEdit";
                }
                else
                {
                    TemplateName = "ComboBoxEdit";
                }
            }
            else
            {
                TemplateName = "Normal";
            }
        }

        public PropertyInfo PropertyInfo { get; set; }

        public string FieldName { get; set; }

        public string DisplayName
        {
            get
            {
                DisplayNameAttribute displayName = GetAttribute<DisplayNameAttribute>();
                if (displayName != null)
                    return displayName.DisplayName;
                return FieldName;
            }
        }

        public string TemplateName { get; set; }

        public string Description
        {
            get
            {
                DescriptionAttribute descriptionAttribute = GetAttribute<DescriptionAttribute>();
                if (descriptionAttribute != null)
                    return descriptionAttribute.Description;
                return null;
            }
        }

        public IEnumerable ItemsSource { get; set; }

        public object[] Attributes
        {
            get
            {
                return PropertyInfo.GetCustomAttributes(true);
            }
        }

        public T GetAttribute<T>()
        {
            // Attributes re-reads the custom attributes, inherited ones included, on every call.
            // The first attribute of type T wins, or default(T) if there is none.
            return Attributes.OfType<T>().FirstOrDefault();
        }
    }
}
