using Infragistics.Documents;
using Infragistics.Documents.Tagging;

namespace Infragistics.Controls.Editors
{
    /// <summary>
    /// A <see cref="ClassificationTag"/> with a specified <see cref="ClassificationAppearanceMap"/>.
    /// </summary>
    public class ClassificationAppearanceTag : ClassificationTag
    {
        #region Constructor

        /// <summary>
        /// Creates a new ClassificationAppearanceTag.
        /// </summary>
        /// <param name="classificationType">The <see cref="ClassificationType"/> associated with this tag.</param>
        /// <param name="classificationAppearanceMap">The <see cref="ClassificationAppearanceMap"/> used to assign foreground and background brushes to the specified classification type.</param>
        public ClassificationAppearanceTag(ClassificationType classificationType, ClassificationAppearanceMap classificationAppearanceMap)
            : base(classificationType)
        {
            // A null map throws here, so ClassificationAppearanceMap is never null on a
            // constructed tag.
            Infragistics.CoreUtilities.ValidateNotNull(classificationAppearanceMap, "classificationAppearanceMap");
            // The setter is private, so the map is fixed for the life of the tag.
            this.ClassificationAppearanceMap = classificationAppearanceMap;
        }
        #endregion //Constructor

        #region ClassificationAppearanceMap
        /// <summary>
        /// Represents a map that associates a <see cref="ClassificationType"/> with a particular appearance.
        /// </summary>
        public ClassificationAppearanceMap ClassificationAppearanceMap { get; private set; }
        #endregion //ClassificationAppearanceMap
    }
}
