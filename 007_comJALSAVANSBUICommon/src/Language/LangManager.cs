/*
 * Loads a language list from an XML file beside the application and switches the UI culture. The
 * static constructor reads the file once into LanguageTable, and LangaugeList turns its rows into
 * Name/Code pairs. SetLanguage then applies a chosen culture code to two culture resource sets,
 * the current thread and the default language of WPF elements.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Markup;

namespace com.JALSAVAN.SB.UI.Common.Language
{
    /// <summary>
    /// Set Current UI Language
    /// </summary>
    public class LangManager
    {
        static LangManager()
        {
            try
            {
                DataSet ds = new DataSet();
                // The file's first table becomes LanguageTable. Any read failure is swallowed,
                // leaving the table null, so LangaugeList returns an empty list.
                ds.ReadXml(AppDomain.CurrentDomain.BaseDirectory + "\\AppLanguage.xml");
                LanguageTable = ds.Tables[0];
            }
            catch { }
        }

        public static DataTable LanguageTable { get; set; }

        public static List<LanguageItem> LangaugeList
        {
            get
            {
                List<LanguageItem> list = new List<LanguageItem>();
                if (LanguageTable != null)
                {
                    EnumerableRowCollection<DataRow> rows = LanguageTable.AsEnumerable();
                    foreach (DataRow r in rows)
                    {
                        var item = new LanguageItem();
                        // Each row needs Name and Code columns, or this indexer throws.
                        item.Name = r["Name"].ToString();
                        item.Code = r["Code"].ToString();
                        list.Add(item);
                    }
                }
                return list;
            }
        }

        public static string CurrentCulture
        {
            get
            {
                return CultureInfo.CurrentUICulture.Name;
            }
        }

        public static void SetLanguage(Thread thread, string cultureName)
        {
            thread.CurrentUICulture = new CultureInfo(cultureName);
        }

        public static void SetLanguage(string cultureName)
        {
            //common language
            com.JALSAVAN.WPF.Themes.Language.CultureResources.ChangeCulture(cultureName);
            //sb language
            Language.CultureResources.ChangeCulture(cultureName);
            Thread.CurrentThread.CurrentCulture = CultureInfo.GetCultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(cultureName);
            try
            {
                // Metadata can be overridden only once per type, so a later call throws and is
                // ignored. The first culture set here stays the element default.
                FrameworkElement.LanguageProperty.OverrideMetadata(
                      typeof(FrameworkElement),
                      new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            }
            catch { }
        }

        /// <summary>
        /// Only the resource sets change here; the thread cultures stay as they are.
        /// </summary>
        public static void SetLanguage(CultureInfo culture)
        {
            //common language
            com.JALSAVAN.WPF.Themes.Language.CultureResources.ChangeCulture(culture);
            //sb language
            Language.CultureResources.ChangeCulture(culture);
        }
    }

    public class LanguageItem
    {
        public string Name { get; set; }
        public string Code { get; set; }

        public override string ToString()
        {
            // Lets list controls show the language name.
            return Name;
        }
    }
}
