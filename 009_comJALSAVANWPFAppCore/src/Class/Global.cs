/*
 * Builds WPF pack URIs that point at resources compiled into this assembly, using the assembly's
 * short name, which is read once through reflection and cached in a static field.
 */
using System;
using System.Reflection;



namespace com.JALSAVAN.WPF.AppCore.Class
{
    internal static class Global
    {
        public static Uri MakePackUri(string relativeFile)
        {
            string uriString = "pack://application:,,,/" + AssemblyShortName + ";component/" + relativeFile;
            return new Uri(uriString);
        }

        static string _assemblyShortName;
        static string AssemblyShortName
        {
            get
            {
                // Computed only on first access; later calls return the cached value.
                if (_assemblyShortName == null)
                {
                    Assembly a = typeof(Global).Assembly;

                    // Turns "ReflectionTest, Version=1.0.0.0, Culture=neutral" into "ReflectionTest"
                    _assemblyShortName = a.ToString().Split(',')[0];
                }
                return _assemblyShortName;
            }
        }

    }
}
