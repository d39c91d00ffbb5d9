/*
 * Gets the icon of the running executable as a WPF ImageSource. It returns null when no path is
 * known, when the file has no icon, or when any step throws.
 */
using System;
using System.Reflection;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class SystemHelper
    {
        /// <summary>
        /// Icon of the running program (from its .exe); null when it has none.
        /// </summary>
        public static ImageSource GetApplicationIcon()
        {
            try
            {
                Assembly entry = Assembly.GetEntryAssembly();
                // It prefers Environment.ProcessPath and falls back to the entry assembly's
                // location.
                string path = Environment.ProcessPath ?? (entry == null ? null : entry.Location);
                if (string.IsNullOrEmpty(path)) return null;
                // The Icon is disposed when the block ends, after IconToImageSource has returned.
                using (System.Drawing.Icon icon = System.Drawing.Icon.ExtractAssociatedIcon(path))
                {
                    return icon == null ? null : ConvertHelper.IconToImageSource(icon);
                }
            }
            catch
            {
                return null;
            }
        }
    }
}
