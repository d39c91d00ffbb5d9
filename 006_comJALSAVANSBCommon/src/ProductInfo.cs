using System;
using System.Reflection;

namespace com.JALSAVAN.SB.Common
{
    public class ProductInfo
    {
        public static Assembly MainAssembly { get; private set; }
        public static string ProductName { get; private set; }
        public static string ProductTitle { get; private set; }
        public static string ProductVersion { get; private set; }
        public static string ProductCopyright { get; private set; }

        private static string appMainPath;
        public static string ProductMainPath
        {
            get
            {
                return appMainPath;
            }
        }
        private static string appDataPath;
        public static string ProductAppDataPath
        {
            get
            {
                return appDataPath;
            }
        }

        static ProductInfo()
        {
            // GetEntryAssembly returns the process's startup executable, so these values describe
            // whichever program loaded this library, not the library itself.
            MainAssembly = Assembly.GetEntryAssembly(); 

            // Indexing [0] requires the attribute to exist; if it is missing, the exception
            // escapes the static constructor and the whole type becomes unusable.
            AssemblyProductAttribute productAttribute = (AssemblyProductAttribute)MainAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0];
            ProductName = productAttribute.Product;

            AssemblyName assemblyName = MainAssembly.GetName();
            AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)MainAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false)[0];
            ProductTitle = titleAttribute.Title;

            AssemblyCopyrightAttribute copyrightAttribute = (AssemblyCopyrightAttribute)MainAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0];
            ProductCopyright = copyrightAttribute.Copyright;
            ProductVersion = assemblyName.Version.Major.ToString() + "."
            + assemblyName.Version.Minor.ToString() + "."
            + assemblyName.Version.Build.ToString() + "."
            + assemblyName.Version.Revision.ToString();

            appMainPath = AppDomain.CurrentDomain.BaseDirectory;
            // Built with backslashes: LocalApplicationData, then a fixed folder, then
            // CodeLib._APP_PRODUCT_NAME.
            appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\Orvanta\\" + CodeLib._APP_PRODUCT_NAME;
        }

        public static string GetProductName()
        {
            return ProductName + " " + ProductTitle;
        }
    }
}
