namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// Small numeric helpers.
    /// </summary>
    public static class MathHelper
    {
        /// <summary>
        /// The value, but at least the minimum.
        /// </summary>
        public static double MoreMinimum(double value, double minimum)
        {
            return value < minimum ? minimum : value;
        }
    }
}
