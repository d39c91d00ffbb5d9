/*
 * Gathers the per-element XAML style dictionaries into one shared resource dictionary and applies
 * their styles to designer elements. The static RD instance is built once, and GetRDByType maps a
 * type name to one of its merged dictionaries. GetStyleList reads named style keys from that
 * dictionary. BindStyleByResource finds a style through GetStyle and passes it to BindStyle.
 * BindStyle walks the BasedOn chain starting from the root ancestor and writes each setter value
 * either into a bound source object or straight onto the element, optionally copying it to a
 * second element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.ElementStyle
{
    /// <summary>
    /// 樣式資源 Dictionary
    /// </summary>
    public class ElementStyleResource : ResourceDictionary
    {
        /// <summary>
        /// 樣式資源
        /// </summary>
        public static ElementStyleResource RD = new ElementStyleResource();

        /// <summary>
        /// 樣式資源 Dictionary
        /// </summary>
        public ElementStyleResource()
        {
            // Every lookup below searches these merged dictionaries in this order. Generic.xaml is
            // merged too, but its path lacks the ElementStyle folder, so GetRDByType never returns
            // it. A new element type needs an entry here whose file name equals its type name with
            // underscores removed.
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/Themes/Generic.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBBody.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBClock.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBDigitalCounter.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBDataBox.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBDataChart.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBDataGrid.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBDataLabel.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBHeader.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBImage.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBLabel.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBLine.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBLinearGauge.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBRadialGauge.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBNode.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBPieChart.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBPortlet.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBTicker.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBEventTicker.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBWebBrowser.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBMediaElement.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBuChart.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBPieChartv2.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBRadarChart.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBPolarChart.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBRectangle.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBEllipse.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBPolygon.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBBlockArrow.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBArc.xaml", UriKind.Relative) });
            MergedDictionaries.Add(new ResourceDictionary() { Source = new Uri("/com.JALSAVAN.SB.UI.Common;component/SBViewDesigner/ElementStyle/SBCounter.xaml", UriKind.Relative) });
        }

        /// <summary>
        /// Returns the first merged dictionary of RD whose Source contains the built path suffix,
        /// or null when none does. RD already exists here because static field initializers run
        /// before any static method.
        /// </summary>
        private static ResourceDictionary GetRDByType(string typeName)
        {
            // For example "SB_PieChart" gives "SBViewDesigner/ElementStyle/SBPieChart.xaml", which
            // matches SBPieChart.xaml but not SBPieChartv2.xaml, because ".xaml" must follow the
            // name directly.
            var searchString = "SBViewDesigner/ElementStyle/" + typeName.Replace("_", "") + ".xaml";
            return RD.MergedDictionaries.Where(p => p.Source.ToString().IndexOf(searchString) >= 0)
                                        .FirstOrDefault();
        }

        /// <summary>
        /// 取得Style類型名稱清單
        /// </summary>
        /// <param name="typeName">型別名稱</param>
        /// <param name="styleKeys"></param>
        /// <returns></returns>
        public static ICollection GetStyleList(string typeName, string[] styleKeys)
        {
            var sRD = GetRDByType(typeName);
            // A type with no matching dictionary still yields a one-item list, "Default", rather
            // than null.
            if (sRD == null) return new[] { "Default" };

            var dicList = new List<string>();
            Style style;
            foreach (var key in sRD.Keys)
            {
                // Only string keys that hold a Style are listed, so implicit styles keyed by a
                // Type never appear.
                if ((!(key is string)) || (!(sRD[key] is Style))) continue;
                style = (sRD[key] as Style);

                // Matching compares the TargetType's short class name, not its full name, against
                // the caller's allowed names.
                if (styleKeys.Contains(style.TargetType.Name))
                {
                    dicList.Add(key.ToString());
                }
            }

            Style sStyle;
            // Dictionaries merged inside the element's own XAML file are scanned the same way, one
            // level deep. Keys are added as found and are not de-duplicated.
            foreach (var rD in sRD.MergedDictionaries)
            {
                foreach (var key in rD.Keys)
                {
                    if ((!(key is string)) || (!(sRD[key] is Style))) continue;
                    sStyle = (rD[key] as Style);

                    if (styleKeys.Contains(sStyle.TargetType.Name))
                    {
                        dicList.Add(key.ToString());
                    }
                }
            }

            //排序
            var arrList = dicList.ToArray();
            // Keys are sorted with the default string comparer and returned as a List<string>.
            Array.Sort(arrList);
            return arrList.ToList<string>();
        }

        /// <summary>
        /// Returns the style stored under key in the type's dictionary. When key is null or absent,
        /// it falls back to the implicit style keyed by the element's runtime type. It yields null
        /// if the dictionary or that style is missing.
        /// </summary>
        private static Style GetStyle(FrameworkElement el, string typeName, object key)
        {
            var sRD = GetRDByType(typeName);
            if (sRD == null) return null;

            if ((key != null) && (sRD.Contains(key)))
            {
                return sRD[key] as Style;
            }
            else
            {
                return sRD[el.GetType()] as Style;
            }
        }

        /// <summary>
        /// 依資源套用Style
        /// </summary>
        /// <param name="baseElement"></param>
        /// <param name="targetElement"></param>
        /// <param name="typeName"></param>
        /// <param name="resourceKey"></param>
        public static void BindStyleByResource(FrameworkElement baseElement, FrameworkElement targetElement, string typeName, string resourceKey)
        {
            //搜尋對應的Style
            var style = GetStyle(targetElement, typeName, resourceKey);
            // When no style is found, both elements are left unchanged.
            if (style == null) return;

            // The style goes to whichever element it targets, checking the exact type and one
            // base-type level only. For example, a style with TargetType DataGrid matches a target
            // derived directly from DataGrid. A style aimed at a grandparent type of both elements
            // matches neither branch and is ignored.
            if ((style.TargetType == targetElement.GetType()) //全部相同
            || (style.TargetType == targetElement.GetType().BaseType))//一般Style兩個一起設
            {
                targetElement.Style = style;//Style屬性必須在primary Element上& 也要在deElement上
                // The target is both the styled element and the one whose setters are pushed, so
                // no separate element receives copies.
                BindStyle(targetElement, style);
            }
            else if ((style.TargetType == baseElement.GetType())
                  || (style.TargetType == baseElement.GetType().BaseType))
            {
                baseElement.Style = style;//Style屬性必須在primary Element上& 也要在deElement上
                // The target element is passed as deElement here, so every setter value is also
                // written directly onto it while the base element carries the Style.
                BindStyle(baseElement, style, targetElement);
            }
        }

        /// <summary>
        /// Pushes the setters of style and of each BasedOn ancestor onto el, mirroring every value
        /// to deElement when one is given.
        /// </summary>
        private static void BindStyle(FrameworkElement el, Style style, FrameworkElement deElement = null)
        {
            //最底層
            var bStyle = style.BasedOn;

            //有的話前兩個跑完
            if (bStyle != null)
            {
                // Recursing before the loop applies the root ancestor's setters first, so a
                // derived style's setter for the same property overwrites its base's value.
                BindStyle(el, bStyle, deElement);
            }

            //讀取Setters並設定屬性
            foreach (Setter setter in style.Setters)
            {
                // Each Setters entry must be a Setter, since the foreach cast throws on any other
                // SetterBase. For a bound property the value goes to the binding's source object
                // instead of el, so no local value replaces the binding.
                if (BindingOperations.IsDataBound(el, setter.Property))
                {
                    //如果有進行binding
                    var binding = BindingOperations.GetBinding(el, setter.Property);
                    // A plain path such as "Width" is used as the property name as is. A path with
                    // parameters names its property through the first parameter's string form.
                    if (binding.Path.PathParameters.Count < 1)
                    {
                        //Path不是路徑
                        TypeHelper.PropertyInfo.SetValue(binding.Source, binding.Path.Path, setter.Value);
                        // deElement receives the value directly, whether or not el's property is
                        // bound.
                        if (deElement != null) deElement.SetValue(setter.Property, setter.Value);
                    }
                    else
                    {
                        //Path是路徑
                        TypeHelper.PropertyInfo.SetValue(binding.Source, binding.Path.PathParameters[0].ToString(), setter.Value);
                        if (deElement != null) deElement.SetValue(setter.Property, setter.Value);
                    }
                }
                else
                {
                    // Unbound properties are written on el itself through the TypeHelper helper.
                    TypeHelper.PropertyInfo.SetValue(el, setter.Property, setter.Value);
                    if (deElement != null) deElement.SetValue(setter.Property, setter.Value);
                }
            }
        }

    }
}
