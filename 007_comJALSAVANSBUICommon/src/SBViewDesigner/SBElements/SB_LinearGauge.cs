/*
 * Serves as the design-property object for a uLinearGauge, exposing its scale, needle, range,
 * label and tick settings to the property grid. Property values live in a Variables struct, filled
 * from the gauge's template parts when the object is built. Each setter writes the struct and
 * raises PropertyChanged with the property's own name. ThisApplyBindings binds the matching
 * dependency property on each gauge part to that name, so an edit flows from the grid through the
 * struct to the gauge. UpdateData copies the first cell of the element's data table into the
 * gauge's DataValue. Changing ScaleOrientation on a loaded gauge swaps the element's width and
 * height.
 */
using System;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;
using System.ComponentModel;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Infragistics.Controls;
using Infragistics.Controls.Charts;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Resources;
using System.Data;
using com.JALSAVAN.WPF.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_LinearGauge : SB_Portlet, SBViewDesigner.Class.ISBControlDataSet
    {
        /// <summary>
        /// The gauge being configured. Every binding target in ThisApplyBindings is one of its
        /// PART_ members.
        /// </summary>
        public uLinearGauge cLinearGauge;
        /// <summary>
        /// A mutable struct held in a field, so assignments such as variables.InnerMargin = value
        /// change this stored copy in place.
        /// </summary>
        Variables variables;

        public SB_LinearGauge(SBBaseControl baseControl, uLinearGauge cLinearGauge, SBPortlet cSBPortlet)
            : base(baseControl, cLinearGauge, cSBPortlet)
        {
            this.cLinearGauge = cLinearGauge;
            // The snapshot is taken before the bindings are set, so the properties they read
            // already hold the template's current values rather than the struct's zero and null
            // defaults.
            variables = new Variables(this.cLinearGauge);
            ThisApplyBindings();

            ToolName = "Linear Gauge";
            // The handler is attached only after the initial bindings. It reacts to
            // ScaleOrientation notifications raised later by the setter.
            PropertyChanged += SB_LinearGauge_PropertyChanged;
            // Single-column data matches UpdateData, which reads only row 0, column 0 of the data
            // table.
            ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }

        #region DsnProperty inherit method
        /// <summary>
        /// Base bindings are applied first, then this class's gauge-part bindings are laid over
        /// them.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        void ThisApplyBindings()
        {
            // Each call binds a dependency property on a gauge part to a property of this object
            // named by a string. Renaming a property means changing the string here and the one
            // passed to NotifyPropertyChanged in its setter.
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGauge, XamLinearGauge.InnerMarginProperty, this, "InnerMargin");

            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeScale, LinearGaugeScale.StartValueProperty, this, "ScaleStartValue");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeScale, LinearGaugeScale.EndValueProperty, this, "ScaleEndValue");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeScale, LinearGaugeScale.OrientationProperty, this, "ScaleOrientation");

            // Visibility and Background are set through the generic Control properties, while the
            // extents use the needle's own GaugeNeedleBase properties.
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeNeedle, Control.VisibilityProperty, this, "NeedleVisibility");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeNeedle, Control.BackgroundProperty, this, "NeedleBackground");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeNeedle, GaugeNeedleBase.StartExtentProperty, this, "NeedleStartExtent");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeNeedle, GaugeNeedleBase.EndExtentProperty, this, "NeedleEndExtent");

            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, Control.VisibilityProperty, this, "RangeVisibility");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, LinearGaugeRange.FillProperty, this, "RangeFill");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, LinearGaugeRange.InnerExtentStartProperty, this, "RangeInnerExtentStart");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, LinearGaugeRange.InnerExtentEndProperty, this, "RangeInnerExtentEnd");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, LinearGaugeRange.OuterExtentProperty, this, "RangeOuterExtent");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, LinearGaugeRange.StartValueProperty, this, "RangeStartValue");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeRange, LinearGaugeRange.EndValueProperty, this, "RangeEndValue");

            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeLabelGroup, Control.VisibilityProperty, this, "LabelVisibility");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeLabelGroup, GaugeLabelGroupBase.IntervalProperty, this, "LabelInterval");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeLabelGroup, LinearGaugeLabelGroup.ExtentProperty, this, "LabelExtent");

            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeTickMarkGroup, Control.VisibilityProperty, this, "TickVisibility");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeTickMarkGroup, GaugeTickMarkGroupBase.IntervalProperty, this, "TickInterval");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeTickMarkGroup, LinearGaugeTickMarkGroup.StartExtentProperty, this, "TickStartExtent");
            DsnBinding.SetBinding(cLinearGauge.PART_LinearGaugeTickMarkGroup, LinearGaugeTickMarkGroup.EndExtentProperty, this, "TickEndExtent");
        }

        /// <summary>
        /// Only ScaleOrientation is handled. Every other property name falls through without
        /// effect.
        /// </summary>
        void SB_LinearGauge_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ScaleOrientation") == true)
            {
                // Before the gauge has loaded there is no laid-out size worth swapping, so the
                // dimensions are left untouched.
                if (cLinearGauge.IsLoaded == false)
                {
                    return;
                }
                // Swapping keeps the gauge's long side along the new orientation. For example, a
                // 300 by 80 element becomes 80 by 300. The setter notifies on every assignment, so
                // each assignment on a loaded gauge swaps the size once, even if the orientation
                // value itself is unchanged.
                var width = this.Width;
                var height = this.Height;
                this.Width = height;
                this.Height = width;
            }
        }

        public override void UpdateData()
        {
            // Base data handling runs first. The table is then read from ElementWorkerData
            // afterwards.
            base.UpdateData();

            DataTable dataTable = ElementWorkerData.GetDataTable();
            // Either a null table or one with no rows or no columns drops to the else branch.
            if (dataTable != null && dataTable.Rows.Count > 0 && dataTable.Columns.Count > 0)
            {
                // Only the cell at row 0, column 0 is used. For a table whose first row begins
                // with 42.5, DataValue becomes 42.5, and further rows and columns are ignored.
                cLinearGauge.DataValue = dataTable.Rows[0][0].Dbl();
            }
            else
            {
                // With no data, the gauge value is reset to 0 rather than keeping the previous
                // reading.
                cLinearGauge.DataValue = 0;
            }
        }

        #endregion DsnProperty inherit method

        #region Properties
        /// <summary>
        /// The override only adds the gauge-specific style editor and Browsable attribute. Getting
        /// and setting pass straight through to the base StyleName.
        /// </summary>
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBLinearGauge))]
        [Browsable(true)]
        public override string StyleName
        {
            get
            {
                return base.StyleName;
            }
            set
            {
                base.StyleName = value;
            }
        }

        /// <summary>
        /// PropertyOrder values cluster by section: 1000s for margin and scale, 1200s for needle,
        /// 1300s for range, 1400s for label and 1500s for tick. New properties should take a number
        /// within their section.
        /// </summary>
        [ValidationAttribute("MinValue=0;MaxValue=4095")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_MarginIn")]
        [PropertyOrder(1000)]
        public Thickness InnerMargin
        {
            get { return variables.InnerMargin; }
            // Like every setter below except the two tick extents, this stores the value
            // unconditionally and then notifies with the property's exact name, which the matching
            // binding relies on.
            set
            {
                variables.InnerMargin = value;
                NotifyPropertyChanged("InnerMargin");
            }
        }

        /// <summary>
        /// The start and end values are validated independently, so nothing here keeps
        /// ScaleStartValue below ScaleEndValue.
        /// </summary>
        [ValidationAttribute("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleStart")]
        [PropertyOrder(1101)]
        public double ScaleStartValue
        {
            get { return variables.ScaleStartValue; }
            set
            {
                variables.ScaleStartValue = value;
                NotifyPropertyChanged("ScaleStartValue");
            }
        }

        [ValidationAttribute("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleEnd")]
        [PropertyOrder(1102)]
        public double ScaleEndValue
        {
            get { return variables.ScaleEndValue; }
            set
            {
                variables.ScaleEndValue = value;
                NotifyPropertyChanged("ScaleEndValue");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleOrient")]
        [PropertyOrder(1103)]
        public System.Windows.Controls.Orientation ScaleOrientation
        {
            get { return variables.ScaleOrientation; }
            set
            {
                // Raising this notification is what triggers the width and height swap in
                // SB_LinearGauge_PropertyChanged.
                variables.ScaleOrientation = value;
                NotifyPropertyChanged("ScaleOrientation");
            }
        }

        /// <summary>
        /// The needle properties feed PART_LinearGaugeNeedle through the bindings in
        /// ThisApplyBindings.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleVisible")]
        [PropertyOrder(1200)]
        public System.Windows.Visibility NeedleVisibility
        {
            get { return variables.NeedleVisibility; }
            set
            {
                variables.NeedleVisibility = value;
                NotifyPropertyChanged("NeedleVisibility");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleBgColor")]
        [PropertyOrder(1201)]
        public System.Windows.Media.Brush NeedleBackground
        {
            get { return variables.NeedleBackground; }
            set
            {
                variables.NeedleBackground = value;
                NotifyPropertyChanged("NeedleBackground");
            }
        }

        /// <summary>
        /// The extent properties in this class all use the slider editor with NumberRange(0, 1, 1).
        /// Only the tick extents enforce an order between start and end in their setters.
        /// </summary>
        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleExtStart")]
        [PropertyOrder(1202)]
        public double NeedleStartExtent
        {
            get { return variables.NeedleStartExtent; }
            set
            {
                variables.NeedleStartExtent = value;
                NotifyPropertyChanged("NeedleStartExtent");
            }
        }

        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleExtEnd")]
        [PropertyOrder(1203)]
        public double NeedleEndExtent
        {
            get { return variables.NeedleEndExtent; }
            set
            {
                variables.NeedleEndExtent = value;
                NotifyPropertyChanged("NeedleEndExtent");
            }
        }

        /// <summary>
        /// The range properties feed PART_LinearGaugeRange. As with the scale values, nothing in
        /// these setters checks RangeStartValue against RangeEndValue.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeVisible")]
        [PropertyOrder(1300)]
        public System.Windows.Visibility RangeVisibility
        {
            get { return variables.RangeVisibility; }
            set
            {
                variables.RangeVisibility = value;
                NotifyPropertyChanged("RangeVisibility");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeFill")]
        [PropertyOrder(1301)]
        public System.Windows.Media.Brush RangeFill
        {
            get { return variables.RangeFill; }
            set
            {
                variables.RangeFill = value;
                NotifyPropertyChanged("RangeFill");
            }
        }

        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtInStart")]
        [PropertyOrder(1302)]
        public double RangeInnerExtentStart
        {
            get { return variables.RangeInnerExtentStart; }
            set
            {
                variables.RangeInnerExtentStart = value;
                NotifyPropertyChanged("RangeInnerExtentStart");
            }
        }

        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtInEnd")]
        [PropertyOrder(1303)]
        public double RangeInnerExtentEnd
        {
            get { return variables.RangeInnerExtentEnd; }
            set
            {
                variables.RangeInnerExtentEnd = value;
                NotifyPropertyChanged("RangeInnerExtentEnd");
            }
        }

        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtOut")]
        [PropertyOrder(1304)]
        public double RangeOuterExtent
        {
            get { return variables.RangeOuterExtent; }
            set
            {
                variables.RangeOuterExtent = value;
                NotifyPropertyChanged("RangeOuterExtent");
            }
        }

        /// <summary>
        /// Uses the same validation text as the scale values, so range bounds are checked on their
        /// own and not against the scale.
        /// </summary>
        [ValidationAttribute("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeStart")]
        [PropertyOrder(1305)]
        public double RangeStartValue
        {
            get { return variables.RangeStartValue; }
            set
            {
                variables.RangeStartValue = value;
                NotifyPropertyChanged("RangeStartValue");
            }
        }

        [ValidationAttribute("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeEnd")]
        [PropertyOrder(1306)]
        public double RangeEndValue
        {
            get { return variables.RangeEndValue; }
            set
            {
                variables.RangeEndValue = value;
                NotifyPropertyChanged("RangeEndValue");
            }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelVisible")]
        [PropertyOrder(1400)]
        public System.Windows.Visibility LabelVisibility
        {
            get { return variables.LabelVisibility; }
            set
            {
                variables.LabelVisibility = value;
                NotifyPropertyChanged("LabelVisibility");
            }
        }

        /// <summary>
        /// Label and tick intervals share a validation text whose lower bound is 0, unlike the
        /// scale and range values, which allow negative numbers.
        /// </summary>
        [ValidationAttribute("MinValue=0;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelInterval")]
        [PropertyOrder(1401)]
        public double LabelInterval
        {
            get { return variables.LabelInterval; }
            set
            {
                variables.LabelInterval = value;
                NotifyPropertyChanged("LabelInterval");
            }
        }

        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelExtent")]
        [PropertyOrder(1402)]
        public double LabelExtent
        {
            get { return variables.LabelExtent; }
            set
            {
                variables.LabelExtent = value;
                NotifyPropertyChanged("LabelExtent");
            }
        }

        /// <summary>
        /// The tick properties sit in the general Settings category, not a section of their own
        /// like needle, range and label. They are grouped only by their 1500s order.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickVisible")]
        [PropertyOrder(1500)]
        public System.Windows.Visibility TickVisibility
        {
            get { return variables.TickVisibility; }
            set
            {
                variables.TickVisibility = value;
                NotifyPropertyChanged("TickVisibility");
            }
        }

        [ValidationAttribute("MinValue=0;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickInterval")]
        [PropertyOrder(1501)]
        public double TickInterval
        {
            get { return variables.TickInterval; }
            set
            {
                variables.TickInterval = value;
                NotifyPropertyChanged("TickInterval");
            }
        }

        /// <summary>
        /// Unlike the other extents, this setter rejects values that would not leave the start
        /// strictly below TickEndExtent.
        /// </summary>
        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickExtStart")]
        [PropertyOrder(1502)]
        public double TickStartExtent
        {
            get { return variables.TickStartExtent; }
            set
            {
                // A value is stored only when it is below the current end. With end 0.8, setting
                // 0.5 is kept, while 0.8 or 0.9 leaves the old start in place.
                if (TickEndExtent > value)
                {
                    variables.TickStartExtent = value;
                }
                // The notification is raised even when the value was rejected, so bound targets
                // re-read the unchanged start value.
                NotifyPropertyChanged("TickStartExtent");
            }
        }

        /// <summary>
        /// This setter mirrors TickStartExtent: the end must stay strictly above the start.
        /// </summary>
        [PropertyEditor(typeof(SliderEditor))]
        [NumberRange(0, 1, 1)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickExtEnd")]
        [PropertyOrder(1503)]
        public double TickEndExtent
        {
            get { return variables.TickEndExtent; }
            set
            {
                // With start 0.3, setting 0.6 is stored, while 0.3 or 0.2 is ignored. An equal
                // value is rejected in both setters, so start and end can never coincide through
                // them.
                if (TickStartExtent < value)
                {
                    variables.TickEndExtent = value;
                }
                NotifyPropertyChanged("TickEndExtent");
            }
        }
        #endregion Properties

        #region Properties Hidden
        /// <summary>
        /// These are plain auto-properties with no link to the gauge or to Variables. Both
        /// attributes mark them to be kept off the property grid.
        /// </summary>
        [Browsable(false)]
        [PropertyIgnore(true)]
        public VerticalAlignment VerticalContentAlignment
        {
            get;
            set;
        }
        [Browsable(false)]
        [PropertyIgnore(true)]
        public HorizontalAlignment HorizontalContentAlignment
        {
            get;
            set;
        }
        #endregion Properties

        #region Browsabled Resourece Property Methods
        /// <summary>
        /// Each call instantiates a fresh visual from a DataTemplate in the application resources.
        /// </summary>
        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            // The `as` cast yields null if the key is absent or the resource is not a
            // DataTemplate, and the LoadContent call on the next line would then throw.
            DataTemplate dataLoader = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;
            return dataLoader.LoadContent() as System.Windows.Media.Visual;
        }
        #endregion Browsabled Resourece Property Methods

        #region Memorize Variables
        /// <summary>
        /// Holds the current design values for every bindable property. Each field corresponds by
        /// name to one public property and to one binding source path in ThisApplyBindings.
        /// </summary>
        struct Variables
        {
            internal Thickness InnerMargin;
            internal double ScaleStartValue;
            internal double ScaleEndValue;
            internal System.Windows.Controls.Orientation ScaleOrientation;
            internal Visibility NeedleVisibility;
            internal System.Windows.Media.Brush NeedleBackground;
            internal double NeedleStartExtent;
            internal double NeedleEndExtent;
            internal Visibility RangeVisibility;
            internal System.Windows.Media.Brush RangeFill;
            internal double RangeInnerExtentStart;
            internal double RangeInnerExtentEnd;
            internal double RangeOuterExtent;
            internal double RangeStartValue;
            internal double RangeEndValue;
            internal Visibility LabelVisibility;
            internal double LabelInterval;
            internal double LabelExtent;
            internal Visibility TickVisibility;
            internal double TickInterval;
            internal double TickStartExtent;
            internal double TickEndExtent;

            public Variables(uLinearGauge cLinearGauge)
            {
                // The template is applied first so that the gauge's PART_ members are available
                // before their values are read below.
                cLinearGauge.ApplyTemplate();

                // Each field starts as a copy of the matching part property, so the design object
                // begins in step with the gauge's template defaults. The groups follow the same
                // order as the bindings: gauge, scale, needle, range, label and tick mark.
                InnerMargin = cLinearGauge.PART_LinearGauge.InnerMargin;
                ScaleStartValue = cLinearGauge.PART_LinearGaugeScale.StartValue;
                ScaleEndValue = cLinearGauge.PART_LinearGaugeScale.EndValue;
                ScaleOrientation = cLinearGauge.PART_LinearGaugeScale.Orientation;

                NeedleVisibility = cLinearGauge.PART_LinearGaugeNeedle.Visibility;
                NeedleBackground = cLinearGauge.PART_LinearGaugeNeedle.Background;
                NeedleStartExtent = cLinearGauge.PART_LinearGaugeNeedle.StartExtent;
                NeedleEndExtent = cLinearGauge.PART_LinearGaugeNeedle.EndExtent;

                RangeVisibility = cLinearGauge.PART_LinearGaugeRange.Visibility;
                RangeFill = cLinearGauge.PART_LinearGaugeRange.Fill;
                RangeInnerExtentStart = cLinearGauge.PART_LinearGaugeRange.InnerExtentStart;
                RangeInnerExtentEnd = cLinearGauge.PART_LinearGaugeRange.InnerExtentEnd;
                RangeOuterExtent = cLinearGauge.PART_LinearGaugeRange.OuterExtent;
                RangeStartValue = cLinearGauge.PART_LinearGaugeRange.StartValue;
                RangeEndValue = cLinearGauge.PART_LinearGaugeRange.EndValue;

                LabelVisibility = cLinearGauge.PART_LinearGaugeLabelGroup.Visibility;
                LabelInterval = cLinearGauge.PART_LinearGaugeLabelGroup.Interval;
                LabelExtent = cLinearGauge.PART_LinearGaugeLabelGroup.Extent;

                TickVisibility = cLinearGauge.PART_LinearGaugeTickMarkGroup.Visibility;
                TickInterval = cLinearGauge.PART_LinearGaugeTickMarkGroup.Interval;
                TickStartExtent = cLinearGauge.PART_LinearGaugeTickMarkGroup.StartExtent;
                TickEndExtent = cLinearGauge.PART_LinearGaugeTickMarkGroup.EndExtent;
            }
        }
        #endregion Memorize Variables
    }
}
