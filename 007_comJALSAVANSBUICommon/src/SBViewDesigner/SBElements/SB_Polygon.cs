/*
 * Property object for polygon shapes that feeds a uPolygon. It keeps text, point count and inner
 * radius in a private struct, binds them to the shape's dependency properties, and raises change
 * notifications when they are set. It declares single-column data, and UpdateData copies the first
 * cell of the worker's table into the text. The visible Data property and the polygon style editor
 * expose these values in the property grid.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Media;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Media.Effects;
using com.JALSAVAN.WPF.Infragistics.Controls;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_Polygon : SBBindingSources.ShapeSource, ISBControlDataSet
    {
        private Variables variables;

        /// <summary>
        /// pointCount and innerRadius are the starting values from SBPolygon.SetShapeType, for
        /// example 5 and 0.5 for a star. Text starts out null.
        /// </summary>
        public SB_Polygon(SBBaseControl sbBaseControl, uPolygon cShape, string toolName, double pointCount, double innerRadius)
            : base(sbBaseControl, cShape)
        {
            this.ToolName = toolName;
            this.ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
            this.variables = new Variables(true, pointCount, innerRadius);
            this.ThisApplyBindings();
        }

        public override void UpdateData()
        {
            base.UpdateData();
            // Takes row 0, column 0 only. A table with rows Alpha and Beta sets Text to Alpha, a
            // DBNull cell gives an empty string, and a null or empty table leaves Text unchanged.
            var dt = this.ElementWorkerData.GetDataTable();
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {
                    if (dt.Columns.Count > 0)
                    {
                        this.Text = dt.Rows[0][0].ToString();
                    }
                }
            }
        }

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(this.cShape, uShape.TextProperty, this, "Text");
            DsnBinding.SetBinding(this.cShape, uPolygon.PointCountProperty, this, "PointCount");
            DsnBinding.SetBinding(this.cShape, uPolygon.InnerRadiusProperty, this, "InnerRadius");
        }

        /// <summary>
        /// Redeclared with new so the inherited Data shows in the grid and can be edited there.
        /// Reads and writes go straight to the base property.
        /// </summary>
        [Browsable(true)]
        [PropertyIgnore(false)]
        public new SBPropertyData Data
        {
            get { return base.Data; }
            set { base.Data = value; }
        }

        /// <summary>
        /// Overridden only to attach the polygon style editor. The value is still stored in the
        /// base.
        /// </summary>
        [Browsable(true)]
        [PropertyEditor(typeof(com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors.ElementStyle.SBPolygon))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        [ValidationAttribute("MaxLen=1024")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_Text")]
        [PropertyOrder(201)]
        public string Text
        {
            get { return this.variables.Text; }
            set
            {
                this.variables.Text = value;
                this.NotifyPropertyChanged("Text");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_PointCount")]
        [ValidationAttribute("MinValue=3;MaxValue=100;NaN")]
        [PropertyOrder(121)]
        public double PointCount
        {
            get { return this.variables.PointCount; }
            set
            {
                this.variables.PointCount = value;
                this.NotifyPropertyChanged("PointCount");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_InnerRadius")]
        [PropertyOrder(122)]
        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        public double InnerRadius
        {
            get { return this.variables.InnerRadius; }
            set
            {
                this.variables.InnerRadius = value;
                this.NotifyPropertyChanged("InnerRadius");
            }
        }

        /// <summary>
        /// The line join and cap settings are kept out of the grid and are not bound to the shape
        /// here.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineJoin StrokeLineJoin { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        public PenLineCap StrokeDashCap { get; set; }

        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineCap StrokeStartLineCap { get; set; }

        [PropertyIgnore(true)]
        [Browsable(false)]
        public PenLineCap StrokeEndLineCap { get; set; }

        public Visual LoadVisualDataProperty()
        {
            // Uses the data-column-only template, which matches the single-column data type set in
            // the constructor. Each call loads a new visual.
            var template = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return template.LoadContent() as Visual;
        }

        private struct Variables
        {
            internal string Text;
            internal double PointCount;
            internal double InnerRadius;

            /// <summary>
            /// The bool only selects this constructor. Text stays null until it is set or filled by
            /// UpdateData.
            /// </summary>
            public Variables(bool p, double pointCount, double innerRadius)
            {
                this.Text = null;
                this.PointCount = pointCount;
                this.InnerRadius = innerRadius;
            }
        }
    }
}
