/*
 * Chooses how an image is laid out: none, fill, uniform, uniform-to-fill or tile.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public enum ImageLayout
    {
        None,
        Fill,
        Uniform,             // 종횡비.
        UniformToFill,
        Tile,
    }
}
