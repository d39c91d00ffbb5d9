/*
 * Converts a hue, saturation and value colour into an opaque RGB Color using the standard sector
 * formula.
 */
using System;
using System.Windows.Media;

namespace com.JALSAVAN.WPF.Controls.BrushPicker
{
    public static class ColorUtils
    {
        /// <summary>
        /// hue in degrees (0-360), saturation and value from 0 to 1; the result is opaque.
        /// </summary>
        public static Color ConvertHsvToRgb(double hue, double saturation, double value)
        {
            // Wraps any hue, negative included, into [0, 360). For example, -30 becomes 330.
            hue = ((hue % 360d) + 360d) % 360d;
            double chroma = value * saturation;
            double x = chroma * (1d - Math.Abs((hue / 60d) % 2d - 1d));
            double m = value - chroma;
            double r = 0d, g = 0d, b = 0d;
            // Picks one of six 60-degree sectors. Hues from 300 up to 360 give 5 and fall to
            // default. Example: hue 120 with s=1, v=1 gives chroma 1, x 0, sector 2, so the colour
            // is (0,255,0).
            switch ((int)(hue / 60d))
            {
                case 0: r = chroma; g = x; break;
                case 1: r = x; g = chroma; break;
                case 2: g = chroma; b = x; break;
                case 3: g = x; b = chroma; break;
                case 4: r = x; b = chroma; break;
                default: r = chroma; b = x; break;
            }
            return Color.FromRgb((byte)Math.Round((r + m) * 255d), (byte)Math.Round((g + m) * 255d), (byte)Math.Round((b + m) * 255d));
        }
    }
}
