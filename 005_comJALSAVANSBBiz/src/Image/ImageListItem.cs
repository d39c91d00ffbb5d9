namespace com.JALSAVAN.SB.Biz.Image
{
    /// <summary>
    /// Class :     ImageListItem
    /// One local image in the lists that the image pickers and the BuilderPack show.
    /// </summary>
    public class ImageListItem
    {
        #region Property
        /// <summary>
        /// Image type (ImageHelper.IMAGE_TYPE name)
        /// </summary>
        public string Type { get; set; }

        public string Theme { get; set; }

        public string Category { get; set; }

        public string Filename { get; set; }

        /// <summary>
        /// Local path of the image file
        /// </summary>
        public string Filepath { get; set; }

        /// <summary>
        /// Chosen for export or import
        /// </summary>
        public bool Selected { get; set; }
        #endregion
    }
}
