/*
 * Infragistics color picker that starts with ten derived palettes and offers Transparent in its
 * recent-colors palette from construction.
 */
using System.Windows.Media;

using Infragistics.Controls.Editors;

namespace com.JALSAVAN.WPF.Infragistics.Controls
{
    public class uColorPicker : XamColorPicker
    {
        public uColorPicker()
        {
            this.DerivedPalettesCount = 10;
            this.RecentColorPalette.Colors.Add(Colors.Transparent);
        }
    }
}
