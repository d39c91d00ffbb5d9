using System;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Extension forms of the TypeHelper.c conversions (value.Str(), value.Dbl(1)...) and of
    /// ItemPairs.GetDisplay.
    /// </summary>
    public static class ValueExtension
    {
        public static string Str(this object value, string defaultValue = "")
        {
            return TypeHelper.c.Str(value, defaultValue);
        }

        public static int Int(this object value, int defaultValue = 0)
        {
            return TypeHelper.c.Int(value, defaultValue);
        }

        public static double Dbl(this object value, double defaultValue = 0.0)
        {
            return TypeHelper.c.Dbl(value, defaultValue);
        }

        public static bool Bool(this object value)
        {
            return TypeHelper.c.Bool(value);
        }

        /// <summary>
        /// Display of an ItemPairs, otherwise the object's text.
        /// </summary>
        public static string GetDisplay(this object item)
        {
            return ItemPairs.GetDisplay(item);
        }
    }
}
