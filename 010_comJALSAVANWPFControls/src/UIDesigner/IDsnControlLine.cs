/*
 * Exposes a line's two endpoints as X1, Y1 and X2, Y2.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public interface IDsnControlLine
    {
        double X1 { get; set; }

        double X2 { get; set; }

        double Y1 { get; set; }

        double Y2 { get; set; }
    }
}
