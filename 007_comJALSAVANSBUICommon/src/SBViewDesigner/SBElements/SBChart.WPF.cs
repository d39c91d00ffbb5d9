/*
 * SB_Arc is the property object behind an arc shape in the view designer. Its text, thickness,
 * thickness unit and two angles live in one Variables struct; each setter writes that field and
 * raises a change notice by name, and ThisApplyBindings binds the uArc shape's dependency
 * properties to those names. UpdateData shows the first cell of the element's worker data as Text.
 * The attributes decide what the property grid shows and which editor it uses.
 */
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    using com.JALSAVAN.SB.UI.Common.Class;
    using com.JALSAVAN.SB.UI.Common.DataRequest;
    using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.Controls.UIDesigner;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using WpfPropertyGrid = System.Windows.Controls.WpfPropertyGrid;

    public class SB_Arc : Class.SBBindingSources.ShapeSource, ISBControlDataSet
    {
        private Variables variables;

        /// <summary>
        /// Variables is filled before ThisApplyBindings so the bound shape first reads the
        /// constructor's values; Text starts null.
        /// </summary>
        public SB_Arc(SBBaseControl sbBaseControl, uArc cShape, string toolName, double arcThickness, Microsoft.Expression.Media.UnitType arcThicknessUnit, double startAngle, double endAngle)
            : base(sbBaseControl, cShape)
        {
            this.ToolName = toolName;
            // The element takes single-column data, which UpdateData reads as one value.
            this.ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
            this.variables = new Variables(true, arcThickness, arcThicknessUnit, startAngle, endAngle);
            this.ThisApplyBindings();
        }

        public override void UpdateData()
        {
            base.UpdateData();
            System.Data.DataTable table = this.ElementWorkerData.GetDataTable();
            // A null table, or one with no rows or no columns, leaves Text unchanged; otherwise
            // row 0, column 0 is used, so a first cell of 75.3 shows as 75.3 and a DBNull cell as
            // an empty string.
            if (table != null && table.Rows.Count > 0 && table.Columns.Count > 0)
            {
                this.Text = table.Rows[0][0].ToString();
            }
        }

        /// <summary>
        /// Rebinds the base properties first, then the arc ones.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            this.ThisApplyBindings();
        }

        /// <summary>
        /// Binding paths are property names, so renaming a property here requires changing its
        /// string too.
        /// </summary>
        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cShape, uShape.TextProperty, this, "Text");
            DsnBinding.SetBinding(cShape, uArc.ArcThicknessProperty, this, "ArcThickness");
            DsnBinding.SetBinding(cShape, uArc.ArcThicknessUnitProperty, this, "ArcThicknessUnit");
            DsnBinding.SetBinding(cShape, uArc.StartAngleProperty, this, "StartAngle");
            DsnBinding.SetBinding(cShape, uArc.EndAngleProperty, this, "EndAngle");
        }

        [PropertyIgnore(false)]
        [Browsable(true)]
        public new SBPropertyData Data
        {
            get { return base.Data; }
            set { base.Data = value; }
        }

        [Browsable(true)]
        [WpfPropertyGrid.PropertyEditorAttribute(typeof(Class.PropertyEditors.ElementStyle.SBArc))]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Label_Text")]
        [ValidationAttribute("MaxLen=1024")]
        [WpfPropertyGrid.PropertyOrder(201)]
        public string Text
        {
            get { return this.variables.Text; }
            set
            {
                variables.Text = value;
                // Each setter notifies with the literal property name, which must match both the
                // property and the binding path.
                this.NotifyPropertyChanged("Text");
            }
        }

        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_ArcThickness")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [WpfPropertyGrid.PropertyOrder(121)]
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        public double ArcThickness
        {
            get { return this.variables.ArcThickness; }
            set
            {
                variables.ArcThickness = value;
                this.NotifyPropertyChanged("ArcThickness");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [WpfPropertyGrid.PropertyOrder(122)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_ArcThicknessUnit")]
        public Microsoft.Expression.Media.UnitType ArcThicknessUnit
        {
            get { return this.variables.ArcThicknessUnit; }
            set
            {
                variables.ArcThicknessUnit = value;
                this.NotifyPropertyChanged("ArcThicknessUnit");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [WpfPropertyGrid.PropertyEditorAttribute(typeof(com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors.SliderEditor))]
        [WpfPropertyGrid.NumberRange(0d, 360d, 1d)]
        [WpfPropertyGrid.PropertyOrder(123)]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_StartAngle")]
        public double StartAngle
        {
            get { return this.variables.StartAngle; }
            set
            {
                variables.StartAngle = value;
                this.NotifyPropertyChanged("StartAngle");
            }
        }

        [WpfPropertyGrid.PropertyEditorAttribute(typeof(com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors.SliderEditor))]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_Shape_EndAngle")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [WpfPropertyGrid.PropertyOrder(124)]
        [WpfPropertyGrid.NumberRange(0d, 360d, 1d)]
        public double EndAngle
        {
            get { return this.variables.EndAngle; }
            set
            {
                variables.EndAngle = value;
                this.NotifyPropertyChanged("EndAngle");
            }
        }

        /// <summary>
        /// The four stroke settings are auto-properties outside Variables, hidden from the property
        /// grid and not bound to the shape.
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

        [Browsable(false)]
        [PropertyIgnore(true)]
        public PenLineCap StrokeEndLineCap { get; set; }

        public Visual LoadVisualDataProperty()
        {
            // Application.Current must be set and hold a DataTemplate under this key; otherwise
            // the as cast gives null and LoadContent throws.
            System.Windows.DataTemplate DataTemplate = System.Windows.Application.Current.Resources["VisualProperty_DataColumnOnly"] as System.Windows.DataTemplate;
            return DataTemplate.LoadContent() as Visual;
        }

        /// <summary>
        /// Because variables is a field, not a property, setters such as variables.Text = value
        /// change the stored struct in place.
        /// </summary>
        private struct Variables
        {
            internal string Text;
            internal double ArcThickness;
            internal Microsoft.Expression.Media.UnitType ArcThicknessUnit;
            internal double StartAngle;
            internal double EndAngle;

            /// <summary>
            /// Text starts null; the other four fields take the arguments as given.
            /// </summary>
            public Variables(bool p, double arcThickness, Microsoft.Expression.Media.UnitType arcThicknessUnit, double startAngle, double endAngle)
            {
                this.Text = null;
                this.ArcThickness = arcThickness;
                this.ArcThicknessUnit = arcThicknessUnit;
                this.StartAngle = startAngle;
                this.EndAngle = endAngle;
            }
        }
    }
}
