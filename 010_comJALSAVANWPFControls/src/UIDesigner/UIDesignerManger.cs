namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// UIDesignerManger
    /// </summary>
    public static class UIDesignerManger
    {
        /// <summary>
        /// SnapGridSize
        /// </summary>
        public static double SnapGridSize = 4;
        
        /// <summary>
        /// IsSnapToGrid
        /// </summary>
        public static bool IsSnapToGrid = true;
    }
}
