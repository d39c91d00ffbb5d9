/*
 * Designer element for polygon shapes that hosts a uPolygon and pairs it with an SB_Polygon
 * property object chosen by shape kind. The constructor defaults to a triangle. SetShapeType
 * replaces the property object, then resets the data context and rebinds the shape to the new
 * object.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SBPolygon : SBBaseControl
    {
        /// <summary>
        /// Shape Object
        /// </summary>
        public uPolygon cShape;

        public SB_Polygon DsnPropertyEx { get { return this.DsnProperty as SB_Polygon; } }

        public SBPolygon()
        {
            this.cShape = new uPolygon();
            this.Content = this.cShape;
            this.BasePropertyClone(this.cShape);//apply change for DataTemplate
            // A copy made by type alone (paste) gets its property object here, as a created one does.
            this.SetShapeType(ShapeType.Triangle);
        }

        public void SetShapeType(ShapeType shapeType)
        {
            switch (shapeType)
            {
                case ShapeType.Triangle:
                    this.DsnProperty = new SB_Polygon(this, this.cShape, "Triangle", 3D, 1);
                    break;
                case ShapeType.Pentagon:
                    this.DsnProperty = new SB_Polygon(this, this.cShape, "Pentagon", 5D, 1);
                    break;
                case ShapeType.Star:
                    // The star uses five points like the pentagon and differs only in its inner
                    // radius of 0.5 instead of 1.
                    this.DsnProperty = new SB_Polygon(this, this.cShape, "Star", 5D, 0.5);
                    break;
            }
            // This runs for any value, so an enum value outside the switch keeps the previous
            // property object but still rebinds it.
            this.DataContext = this.DsnProperty;
            this.BasePropertyBinding(this.cShape);
            this.Padding = new Thickness(0);
        }

        public enum ShapeType
        {
            Triangle,
            Pentagon,
            Star,
        }
    }
}
