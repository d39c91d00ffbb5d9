/*
 * Thumb kinds: four edges, four corners, start, end and move.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public enum emThumbType
    {
        top,
        left,
        right,
        bottom,
        topLeft,
        topRight,
        bottomLeft,
        bottomRight,
        start,
        end,
        move
    }

    /// <summary>
    /// Add or Remove choice for a selection change.
    /// </summary>
    public enum SelectionType
    {
        Add,
        Remove
    }
}
