/*
 * Switches the UI language at runtime. ChangeCulture sets Lang.Culture, then refreshes the
 * ObjectDataProvider stored as the application resource "Language", so bindings through it read
 * their strings again. GetResourceInstance supplies new Lang objects.
 */
using System.Windows.Data;
using System.Globalization;
using System.Windows;


namespace com.JALSAVAN.SB.UI.Common.Language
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
                if (m_provider == null)
                {
                    // Looked up on first use and cached in the static field for every later call.
                    m_provider = (ObjectDataProvider)Application.Current.FindResource("Language");
                }
                return m_provider;
            }
        }

        public static void ChangeCulture(string cultureName)
        {
            CultureInfo cultureInfo = new CultureInfo(cultureName);
            ChangeCulture(cultureInfo);
        }

        public static void ChangeCulture(CultureInfo culture)
        {
            Lang.Culture = culture;
            CultureResources.ResourceProvider.Refresh();
        }
    }
}
