// Stand-in for the shape enums of the Blend SDK's Microsoft.Expression.Drawing (namespace
// Microsoft.Expression.Media), not available: only the members the code uses.
namespace Microsoft.Expression.Media
{
    public enum UnitType
    {
        Pixel,
        Percent
    }

    public enum ArrowOrientation
    {
        Right
    }

    public enum CalloutStyle
    {
        RoundedRectangle
    }
}
