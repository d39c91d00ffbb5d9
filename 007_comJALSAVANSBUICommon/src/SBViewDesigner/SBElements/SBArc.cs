/*
 * Defines a designer element that hosts an arc-shaped control, plus several shape controls derived
 * from uShape that expose their geometry settings as dependency properties. SBArc creates one
 * uArc, makes it its content, and wraps it in an SB_Arc design-property object that becomes its
 * DataContext. SetShapeType replaces that object with one built from an arc, pie or ring preset
 * and then rebinds. Each uShape subclass overrides its default style key in a static constructor,
 * so WPF looks up the theme style keyed by that exact type rather than by its base.
 */
using System;

using System.Windows.Controls;


namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    using Microsoft.Expression.Media;

	public class SBArc : SBBaseControl
	{
        /// <summary>
        /// Selects which preset SetShapeType passes to the new SB_Arc.
        /// </summary>
        public enum ShapeType { Arc, Pie, Ring }
        /// <summary>
        /// Created once in the constructor and reused by every SetShapeType call, so each new
        /// SB_Arc wraps the same shape instance.
        /// </summary>
        public uArc cShape;
        /// <summary>
        /// This is an as-cast, so it returns null if DsnProperty holds anything other than an
        /// SB_Arc.
        /// </summary>
        public SB_Arc DsnPropertyEx
        {
            get
            {
                return this.DsnProperty as SB_Arc;
            }
        }
        public SBArc()
        {
            cShape = new uArc();
            this.Content = cShape;
            // Uses the same arguments as the Arc case in SetShapeType, so a new element starts out
            // identical to one switched to Arc.
            this.DsnProperty = new SB_Arc(this, cShape, "Arc", 0d, UnitType.Pixel, 0d, 90d);
            this.DataContext = DsnProperty;
        }

        public void SetShapeType(ShapeType shapeType)
        {
            // An enum value outside the three cases leaves DsnProperty unchanged, but the
            // DataContext reset, the rebinding and the padding below still run.
            switch (shapeType)
            {
                case ShapeType.Arc:
                    this.DsnProperty = new SB_Arc(this, cShape, "Arc", 0d, UnitType.Pixel, 0d, 90d);
                    break;
                case ShapeType.Pie:
                    // Pie and Ring both pass the label "Pie". Ring differs from Pie in passing 0.5
                    // instead of 1 and 0 instead of 90 for the fourth argument.
                    this.DsnProperty = new SB_Arc(this, cShape, "Pie", 1d, UnitType.Percent, 90d, 360d);
                    break;
                case ShapeType.Ring:
                    this.DsnProperty = new SB_Arc(this, cShape, "Pie", 0.5d, UnitType.Percent, 0d, 360d);
                    break;
            }
            // The DataContext has to point at the new design-property object, or bindings would
            // keep reading the one just replaced.
            this.DataContext = DsnProperty;
            // This comes after the DataContext reset so that the rebinding sees the new object.
            this.BasePropertyBinding(cShape);
            // Padding is cleared on every call, whatever the preset.
            this.Padding = new System.Windows.Thickness(0);
        }
	}

    public class uArc : uShape
    {
        /// <summary>
        /// No change callback or coercion is registered, so any double, including a negative one,
        /// is stored as given. The default is 0.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ArcThicknessProperty = System.Windows.DependencyProperty.Register("ArcThickness", typeof(Double), typeof(uArc), new System.Windows.UIPropertyMetadata(0d));
        public Double ArcThickness
        {
            get { return (Double)GetValue(ArcThicknessProperty); }
            set { SetValue(ArcThicknessProperty, value); }
        }

        /// <summary>
        /// Defaults to the enum's zero value, since it is registered with default(UnitType).
        /// </summary>
        public static readonly System.Windows.DependencyProperty ArcThicknessUnitProperty = System.Windows.DependencyProperty.Register("ArcThicknessUnit", typeof(Microsoft.Expression.Media.UnitType), typeof(uArc), new System.Windows.UIPropertyMetadata(default(Microsoft.Expression.Media.UnitType)));
        public Microsoft.Expression.Media.UnitType ArcThicknessUnit
        {
            get { return (Microsoft.Expression.Media.UnitType)GetValue(ArcThicknessUnitProperty); }
            set { SetValue(ArcThicknessUnitProperty, value); }
        }

        /// <summary>
        /// Both angles default to 0. Nothing here requires the start to come before the end or
        /// wraps values past 360.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StartAngleProperty = System.Windows.DependencyProperty.Register("StartAngle", typeof(Double), typeof(uArc), new System.Windows.UIPropertyMetadata(0d));
        public Double StartAngle
        {
            get { return (Double)GetValue(StartAngleProperty); }
            set { SetValue(StartAngleProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty EndAngleProperty = System.Windows.DependencyProperty.Register("EndAngle", typeof(Double), typeof(uArc), new System.Windows.UIPropertyMetadata(0d));
        public Double EndAngle
        {
            get { return (Double)GetValue(EndAngleProperty); }
            set { SetValue(EndAngleProperty, value); }
        }

        /// <summary>
        /// Without this override the control would pick up its base type's default style instead of
        /// a style keyed by uArc.
        /// </summary>
        static uArc()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(uArc), new System.Windows.FrameworkPropertyMetadata(typeof(uArc)));
        }
    }

    public class uRectangle : uShape
    {
        /// <summary>
        /// Both corner radii default to 0, and nothing constrains their values.
        /// </summary>
        public static readonly System.Windows.DependencyProperty RadiusXProperty = System.Windows.DependencyProperty.Register("RadiusX", typeof(Double), typeof(uRectangle), new System.Windows.UIPropertyMetadata(0d));
        public Double RadiusX
        {
            get { return (Double)GetValue(RadiusXProperty); }
            set { SetValue(RadiusXProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty RadiusYProperty = System.Windows.DependencyProperty.Register("RadiusY", typeof(Double), typeof(uRectangle), new System.Windows.UIPropertyMetadata(0d));
        public Double RadiusY
        {
            get { return (Double)GetValue(RadiusYProperty); }
            set { SetValue(RadiusYProperty, value); }
        }

        static uRectangle()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(uRectangle), new System.Windows.FrameworkPropertyMetadata(typeof(uRectangle)));
        }
    }

    public class uEllipse : uShape
    {
        static uEllipse()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(uEllipse), new System.Windows.FrameworkPropertyMetadata(typeof(uEllipse)));
        }
    }

    public class uPolygon : uShape
    {
        /// <summary>
        /// The value is stored as a Double with a default of 0.
        /// </summary>
        public static readonly System.Windows.DependencyProperty PointCountProperty = System.Windows.DependencyProperty.Register("PointCount", typeof(Double), typeof(uPolygon), new System.Windows.UIPropertyMetadata(0d));
        public Double PointCount
        {
            get { return (Double)GetValue(PointCountProperty); }
            set { SetValue(PointCountProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty InnerRadiusProperty = System.Windows.DependencyProperty.Register("InnerRadius", typeof(Double), typeof(uPolygon), new System.Windows.UIPropertyMetadata(0d));
        public Double InnerRadius
        {
            get { return (Double)GetValue(InnerRadiusProperty); }
            set { SetValue(InnerRadiusProperty, value); }
        }

        static uPolygon()
        {
            // The static constructor is all uEllipse adds. Its appearance comes entirely from the
            // style keyed by its type.
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(uPolygon), new System.Windows.FrameworkPropertyMetadata(typeof(uPolygon)));

        }
    }

    public class uBlockArrow : uShape
    {
        /// <summary>
        /// Defaults to the enum's zero value.
        /// </summary>
        public static readonly System.Windows.DependencyProperty ArrowOrientationProperty = System.Windows.DependencyProperty.Register("ArrowOrientation", typeof(Microsoft.Expression.Media.ArrowOrientation), typeof(uBlockArrow), new System.Windows.UIPropertyMetadata(default(Microsoft.Expression.Media.ArrowOrientation)));
        public Microsoft.Expression.Media.ArrowOrientation ArrowOrientation
        {
            get { return (Microsoft.Expression.Media.ArrowOrientation)GetValue(ArrowOrientationProperty); }
            set { SetValue(ArrowOrientationProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ArrowheadAngleProperty = System.Windows.DependencyProperty.Register("ArrowheadAngle", typeof(Double), typeof(uBlockArrow), new System.Windows.UIPropertyMetadata(0d));
        public Double ArrowheadAngle
        {
            get { return (Double)GetValue(ArrowheadAngleProperty); }
            set { SetValue(ArrowheadAngleProperty, value); }
        }

        public static readonly System.Windows.DependencyProperty ArrowBodySizeProperty = System.Windows.DependencyProperty.Register("ArrowBodySize", typeof(Double), typeof(uBlockArrow), new System.Windows.UIPropertyMetadata(0d));
        public Double ArrowBodySize
        {
            get { return (Double)GetValue(ArrowBodySizeProperty); }
            set { SetValue(ArrowBodySizeProperty, value); }
        }

        static uBlockArrow()
        {
            System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(uBlockArrow), new System.Windows.FrameworkPropertyMetadata(typeof(uBlockArrow)));
        }
    }


}
