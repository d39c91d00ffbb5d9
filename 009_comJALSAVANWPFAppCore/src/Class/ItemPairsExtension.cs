/*
 * Extension methods for ItemPairs lists, which pair a display string with a value object. The
 * methods look items up by display or value, build an IpList from a DataTable, collection or
 * enumerable, and select items in a WPF Selector whose ItemsSource is such a list. They also set
 * and collect IsSelected across IpWithChild trees and reorder items. Every lookup returns the
 * first match found by Equals.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static partial class ItemPairsExtension
    {
        /// <summary>
        /// Returns false for a null source or when no item's Display equals the text; the
        /// comparison is ordinal and case-sensitive.
        /// </summary>
        public static bool ContainDisplay(this IpList source, string display)
        {
            if (source == null) return false;
            var ip = source.Where(p => p.Display.Equals(display)).FirstOrDefault();
            return ip != null;
        }
        /// <summary>
        /// Matching uses the stored Value's own Equals, so a boxed int 1 does not match a long 1.
        /// </summary>
        public static bool ContainValue(this IpList source, Object value)
        {
            if (source == null) return false;
            var ip = source.Where(p => p.Value.Equals(value)).FirstOrDefault();
            return ip != null;
        }
        public static ItemPairs GetIpByDisplay(this IpList source, string display)
        {
            if (source == null) return null;
            return source.Where(p => p.Display.Equals(display)).FirstOrDefault();
        }
        /// <summary>
        /// If the search over the list throws, the exception is written to the console and the same
        /// search runs once more over an array copy.
        /// </summary>
        public static ItemPairs GetIpByValue(this IpList source, Object value)
        {
            if (source == null) return null;
            try
            {
                return source.Where(p => p.Value.Equals(value)).FirstOrDefault();
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                var array = source.ToArray();
                return array.Where(p => p.Value.Equals(value)).FirstOrDefault();
            }
        }
        /// <summary>
        /// Returns a lazy sequence of the Display strings, or null for a null source.
        /// </summary>
        public static IEnumerable CastDisplay(this IpList source)
        {
            if (source == null) return null;
            return source.Select(p => p.Display).Cast<string>();
        }
        /// <summary>
        /// 获取Selector的SelectedItem的Display值（前提是Selector必须使用IpList作为ItemsSource）
        /// </summary>
        /// <returns></returns>
        public static string GetIpDisplay(this Selector selector)
        {
            return ItemPairs.GetDisplay(selector.SelectedItem);
        }
        /// <summary>
        /// 获取Selector的SelectedItem的Value值（前提是Selector必须使用IpList作为ItemsSource）
        /// </summary>
        /// <returns></returns>
        public static object GetIpValue(this Selector selector)
        {
            return ItemPairs.GetValue(selector.SelectedItem);
        }

        /// <summary>
        /// The selection changes only when value is non-null, the ItemsSource is an
        /// IEnumerable&lt;ItemPairs&gt; and a match exists; otherwise the current selection stays.
        /// </summary>
        public static void SelectByIpValue(this Selector selector, object value)
        {
            if (value == null) return;
            var sourceList = selector.ItemsSource as IEnumerable<ItemPairs>;
            if (sourceList == null) return;
            var ip = sourceList.Where(p => p.Value.Equals(value)).FirstOrDefault();
            if (ip == null) return;
            selector.SelectedItem = ip;
        }
        /// <summary>
        /// Same steps as SelectByIpValue, but matching on Display text.
        /// </summary>
        public static void SelectByIpDisplay(this Selector selector, string display)
        {
            if (display == null) return;
            var sourceList = selector.ItemsSource as IEnumerable<ItemPairs>;
            if (sourceList == null) return;
            var ip = sourceList.Where(p => p.Display.Equals(display)).FirstOrDefault();
            if (ip == null) return;
            selector.SelectedItem = ip;
        }

        /// <summary>
        /// table转Ip
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="columnNameOfDisplay"></param>
        /// <param name="columnNameOfValue"></param>
        /// <returns></returns>
        public static IpList ToIpList(this DataTable dt, string columnNameOfDisplay, string columnNameOfValue = null)
        {
            if (dt == null) return null;
            IpList ipList = new IpList();
            foreach (DataRow dr in dt.Rows)
            {
                string display = DataHelper.Str(dr, columnNameOfDisplay);
                dynamic value;
                // With no value column, each pair uses its display text as the value too: a row
                // ("Apple", 3) with only "Name" given becomes ("Apple", "Apple"). With "Id" given
                // it becomes ("Apple", 3).
                if (TypeHelper.IsNullEmpty(columnNameOfValue))
                {
                    value = display;
                }
                else
                {
                    value = dr[columnNameOfValue];
                }
                ipList.Add(new ItemPairs(display, value));
            }
            return ipList;
        }
        /// <summary>
        /// DataRow elements are read by column name. Any other element is read by reflection
        /// through the public property with that name, and its display is taken with ToString.
        /// </summary>
        public static IpList ToIpList(this ICollection collection, string displayName, string valueName = null)
        {
            IpList ipList = new IpList();
            foreach (object o in collection)
            {
                string display;
                dynamic value;
                if (o is DataRow)
                {
                    display = ((DataRow)o)[displayName].ToString();
                    if (TypeHelper.IsNullEmpty(valueName))
                    {
                        value = display;
                    }
                    else
                    {
                        value = ((DataRow)o)[valueName];
                    }
                }
                else
                {
                    display = o.GetType().GetProperty(displayName).GetValue(o, null).ToString();
                    if (TypeHelper.IsNullEmpty(valueName))
                    {
                        value = display;
                    }
                    else
                    {
                        value = o.GetType().GetProperty(valueName).GetValue(o, null);
                    }
                }
                ipList.Add(new ItemPairs(display, value));
            }
            return ipList;
        }
        public static IpList ToIpList(this IEnumerable enumable)
        {
            IpList ipList = new IpList();
            foreach (object o in enumable)
            {
                // An array element is read as a pair: element 0 gives the display through ToString
                // and element 1 gives the value, so new object[] { "Yes", true } becomes ("Yes",
                // true).
                if (o is Array)
                {
                    ipList.Add(new ItemPairs(((Array)o).GetValue(0).ToString(), ((Array)o).GetValue(1)));
                    continue;
                }
                object model = o;

                // Other elements become pairs whose display is their ToString and whose value is
                // the element itself; those TypeHelper counts as null or empty are skipped.
                if (!TypeHelper.IsNullEmpty(model))
                {
                    ipList.Add(new ItemPairs(model.ToString(), model));
                }
            }
            return ipList;
        }
        /// <summary>
        /// 以新的ipList覆盖原有list
        /// </summary>
        /// <param name="ipList"></param>
        /// <param name="sourceList"></param>
        public static void Reload(this IpList ipList, IpList sourceList)
        {
            ipList.Clear();
            foreach (ItemPairs ip in sourceList)
            {
                ipList.Add(ip);
            }
        }
        public static void AddChild(this IpWithChild ipParent, ItemPairs ipChild)
        {
            ipParent.Children.Add(ipChild);
        }

        /// <summary>
        /// Sets IsSelected on every descendant through recursion into IpWithChild children; the
        /// parent's own flag is left unchanged.
        /// </summary>
        public static void SetAllowSelected(this IpWithChild ipParent, bool IsSelected)
        {
            foreach (ItemPairs ipChild in ipParent.Children)
            {
                ipChild.IsSelected = IsSelected;
                if (ipChild != null && ipChild is IpWithChild)
                {
                    SetAllowSelected((IpWithChild)ipChild, IsSelected);
                }
            }
        }

        /// <summary>
        /// Walks depth-first and adds each selected item before its selected descendants. Children
        /// of an unselected parent are still collected: for an unselected P with selected children
        /// C1 and C2, the result is C1, C2.
        /// </summary>
        public static Collection<ItemPairs> GetSelectedItems(this Collection<ItemPairs> ipColl)
        {
            Collection<ItemPairs> selectedIps = new Collection<ItemPairs>();
            foreach (ItemPairs ip in ipColl)
            {
                if (ip.IsSelected)
                {
                    selectedIps.Add(ip);
                }
                if (ip != null && ip is IpWithChild)
                {
                    var childIps = ((IpWithChild)ip).Children.GetSelectedItems();
                    foreach (ItemPairs childIp in childIps)
                    {
                        selectedIps.Add(childIp);
                    }
                }
            }
            return selectedIps;
        }
        /// <summary>
        /// 移动ip
        /// </summary>
        /// <param name="ipList"></param>
        /// <param name="oldItem"></param>
        /// <param name="newItem"></param>
        public static void Move(this IpList ipList, ItemPairs oldItem, ItemPairs newItem)
        {
            int oldIndex = ipList.IndexOf(oldItem);
            int newIndex = ipList.IndexOf(newItem);

            if (oldIndex < 0) oldIndex = ipList.Count - 1;

            ipList.Move(newIndex, oldIndex);
        }
        /// <summary>
        /// 填写选择项,无ItemTemplate时对DisplayMemberPath,SelectedValuePath进行操作(不建议使用,特殊情况除外,此方式会使Selector无法重复填充)
        /// </summary>
        public static void FillSelector(this Selector selector, IpList ipList)
        {
            // The Display and Value paths are set only without an ItemTemplate, since a template
            // defines its own rendering.
            if (selector.ItemTemplate == null)
            {
                selector.DisplayMemberPath = "Display";
                selector.SelectedValuePath = "Value";
            }
            selector.ItemsClear();
            selector.ItemsSource = ipList;
            // After the source is assigned, the first item is selected if nothing is selected yet.
            if (selector.SelectedIndex < 0) selector.SelectedFirstItem();
        }
    }
}
