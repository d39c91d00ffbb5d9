/*
 * Pairs a piece of ticker text with an optional Brush; the one-argument constructor leaves Brush
 * null.
 */
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class uTickerItem
    {
        public uTickerItem(string Text, Brush brush)
        {
            this.Text = Text;
            Brush = brush;
        }

        public uTickerItem(string Text)
        {
            this.Text = Text;
        }

        public string Text { get; set; }
        public Brush Brush { get; set; }
    }
}
