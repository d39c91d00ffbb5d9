/*
 * Switches the display language by setting Lang.Culture and then refreshing the "CommonLangauge"
 * ObjectDataProvider, so anything bound through it reads the values again. The provider is looked
 * up once in the application resources and cached in a static field.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;



namespace com.JALSAVAN.WPF.Themes.Language
{
    public class CultureResources
    {
        private static ObjectDataProvider m_provider;

        public CultureResources()
        {
        }

        public Lang GetResourceInstance()
        {
            return new Lang();
        }

        public static ObjectDataProvider ResourceProvider
        {
            get
            {
                // The lookup runs on first access only. FindResource throws if "CommonLangauge" is
                // not in the application resources, so Manager.InitClassLibrary must run first.
                if (m_provider == null)
                {
                    m_provider = 
            (ObjectDataProvider) Application.Current.FindResource("CommonLangauge");
                }
                return m_provider;
            }
        }
        

        public static void ChangeCulture(string cultureName)
        {
            CultureInfo ci = new CultureInfo(cultureName);
            ChangeCulture(ci);
        }

        public static void ChangeCulture(CultureInfo culture)
        {
            Lang.Culture = culture;
            // Refresh comes after setting the culture, so the provider re-queries its data with
            // the new culture in effect.
            ResourceProvider.Refresh();
        }
    }
}
