/*
 * Acts as the designer-side property object for a radial gauge element. It wraps a uRadialGauge,
 * copies the starting settings of the gauge's scale, needle, range, label and tick parts into a
 * private struct, and binds each part's dependency properties to same-named properties on itself.
 * Property grid edits go through the setters, which store into that struct and raise
 * PropertyChanged by name. A PropertyChanged handler swaps width and height on orientation changes
 * and puts a random sample value on the gauge in design mode. UpdateData shows the first cell of
 * the element's data table on the gauge, and the constructor fills the struct before making any
 * binding.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using com.JALSAVAN.WPF.Infragistics.Controls;
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Markup;
using System.Windows.Media;
using Infragistics.Controls.Charts;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    public class SB_RadialGauge : SB_Portlet, ISBControlDataSet
    {
        #region RadialGauge Data

        /// <summary>
        /// Gauge control whose template parts are read by Variables and targeted by every binding
        /// in ThisApplyBindings; the same instance is also handed to the base constructor.
        /// </summary>
        public uRadialGauge cRadialGauge;

        /// <summary>
        /// Backing store for every settings property. It is a mutable struct held in a field, so
        /// assignments such as variables.TickInterval = value change the stored copy in place.
        /// Turning this into a property would break those assignments, because a struct returned by
        /// a property is a copy and its members cannot be assigned.
        /// </summary>
        private Variables variables;

        /// <summary>
        /// Receives the gauge and portlet already created by the owning element and passes them to
        /// SB_Portlet before any settings are read here.
        /// </summary>
        public SB_RadialGauge(SBBaseControl baseControl, uRadialGauge cRadialGauge, SBPortlet cSBPortlet)
            : base(baseControl, cRadialGauge, cSBPortlet)
        {
            this.cRadialGauge = cRadialGauge;

            // Must run before ThisApplyBindings so that the bound properties already return the
            // control's own template values instead of the struct's zero and null defaults.
            this.variables = new Variables(this.cRadialGauge);

            ThisApplyBindings();

            this.ToolName = "Radial Gauge";
            // Subscribed once in the constructor, so the orientation swap and the design-mode
            // sample value apply for the object's whole lifetime.
            PropertyChanged += SB_RadialGauge_PropertyChanged;
            // Declares that the element takes one column of data, which matches UpdateData reading
            // only the cell at row 0, column 0.
            this.ElementDataType = DataManager.DATA_TYPE.SingleColumnData;
        }

        public override void ApplyBindings()
        {
            // Base bindings are applied first and the gauge part bindings after them, so a
            // rebinding pass restores both sets.
            base.ApplyBindings();

            ThisApplyBindings();
        }

        /// <summary>
        /// Each call binds one dependency property of a template part to the property of this
        /// object with the given name. These strings must match the property names and the names
        /// raised in their setters, or edits in the property grid will not reach the gauge.
        /// </summary>
        private void ThisApplyBindings()
        {
            // Scale start and end values set the numeric span of the gauge, and the two angles set
            // where on the dial that span begins and ends.
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeScale, RadialGaugeScale.StartValueProperty, this, "ScaleStartValue");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeScale, RadialGaugeScale.EndValueProperty, this, "ScaleEndValue");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeScale, RadialGaugeScale.StartAngleProperty, this, "ScaleStartAngle");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeScale, RadialGaugeScale.EndAngleProperty, this, "ScaleEndAngle");

            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeNeedle, RadialGaugeNeedle.VisibilityProperty, this, "NeedleVisibility");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeNeedle, RadialGaugeNeedle.BackgroundProperty, this, "NeedleBackground");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeNeedle, RadialGaugeNeedle.StartExtentProperty, this, "NeedleStartExtent");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeNeedle, RadialGaugeNeedle.EndExtentProperty, this, "NeedleEndExtent");

            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.VisibilityProperty, this, "RangeVisibility");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.FillProperty, this, "RangeFill");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.InnerExtentStartProperty, this, "RangeInnerExtentStart");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.InnerExtentEndProperty, this, "RangeInnerExtentEnd");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.OuterExtentProperty, this, "RangeOuterExtent");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.StartValueProperty, this, "RangeStartValue");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeRange, RadialGaugeRange.EndValueProperty, this, "RangeEndValue");

            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeLabelGroup, RadialGaugeLabelGroup.IntervalProperty, this, "LabelInterval");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeLabelGroup, RadialGaugeLabelGroup.ExtentProperty, this, "LabelExtent");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeLabelGroup, RadialGaugeLabelGroup.OrientationProperty, this, "LabelOrientation");

            // The tick start and end extents bound below are constrained by their setters, which
            // refuse a start that is not below the end and an end that is not above the start.
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeTickMarkGroup, RadialGaugeTickMarkGroup.VisibilityProperty, this, "TickVisibility");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeTickMarkGroup, RadialGaugeTickMarkGroup.IntervalProperty, this, "TickInterval");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeTickMarkGroup, RadialGaugeTickMarkGroup.StartExtentProperty, this, "TickStartExtent");
            DsnBinding.SetBinding(cRadialGauge.PART_RadialGaugeTickMarkGroup, RadialGaugeTickMarkGroup.EndExtentProperty, this, "TickEndExtent");
        }

        private void SB_RadialGauge_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ScaleOrientation"))
            {
                // Swaps width and height when ScaleOrientation changes, so a 200 by 100 element
                // becomes 100 by 200. The old width is kept in temp because Width is overwritten
                // before Height is set.
                double temp = this.Width;

                double height = this.Height;
                this.Width = height;
                this.Height = temp;
            }
            else if (e.PropertyName.Equals("Mode") && this.Mode == DsnElementMode.Design)
            {
                // A sample value is placed only when Mode changes to Design, so the gauge shows
                // something without any data source.
                ActSampleDataBinding();
            }
        }

        private void ActSampleDataBinding()
        {
            // Random.Next(0, 100) excludes its upper bound, so the sample value is an integer from
            // 0 to 99; a new Random is created on each call.
            Random rand = new Random();
            cRadialGauge.DataValue = rand.Next(0, 100);
        }

        #endregion RadialGauge Data

        public override void UpdateData()
        {
            // The base update runs first, then the gauge value is replaced from the element's data
            // table.
            base.UpdateData();

            DataTable dt = ElementWorkerData.GetDataTable();

            // A null table, a table with no rows or a table with no columns all fall through and
            // reset the value to 0.
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Count > 0)
            {
                // Only the cell at row 0, column 0 is used, and any further rows and columns are
                // ignored. That cell and 0d are passed to TypeHelper.c.Dbl, and its result becomes
                // the gauge value.
                cRadialGauge.DataValue = TypeHelper.c.Dbl(dt.Rows[0][0], 0d);
                return;
            }

            // Reached whenever the table has no usable cell, so an earlier value is cleared
            // instead of staying on the gauge.
            cRadialGauge.DataValue = 0;
        }

        #region Property

        /// <summary>
        /// Overridden only to attach the radial gauge style editor and make the property browsable;
        /// get and set defer to the base.
        /// </summary>
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBRadialGauge))]
        [System.ComponentModel.Browsable(true)]
        public override string StyleName
        {
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        #region radialGauge Scale

        /// <summary>
        /// Validation accepts values between minus and plus one billion. The same bounds apply to
        /// ScaleEndValue, RangeStartValue and RangeEndValue.
        /// </summary>
        [PropertyOrder(1100), Validation("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleStart")]
        public double ScaleStartValue
        {
            get { return variables.ScaleStartValue; }
            set
            {
                // The setter never writes to cRadialGauge directly. Its only link to the gauge is
                // the binding made in ThisApplyBindings for this property name, followed by the
                // notification below.
                variables.ScaleStartValue = value;
                NotifyPropertyChanged("ScaleStartValue");
            }
        }

        [PropertyOrder(1101), Validation("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleEnd")]
        public double ScaleEndValue
        {
            get { return variables.ScaleEndValue; }
            set
            {
                variables.ScaleEndValue = value;
                NotifyPropertyChanged("ScaleEndValue");
            }
        }

        /// <summary>
        /// Both scale angles are validated between 0 and 720, which allows values past one full
        /// turn.
        /// </summary>
        [PropertyOrder(1102), Validation("MinValue=0;MaxValue=720;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleAglStart")]
        public double ScaleStartAngle
        {
            get { return variables.ScaleStartAngle; }
            set
            {
                variables.ScaleStartAngle = value;
                NotifyPropertyChanged("ScaleStartAngle");
            }
        }

        [PropertyOrder(1103), Validation("MinValue=0;MaxValue=720;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleAglEnd")]
        public double ScaleEndAngle
        {
            get { return variables.ScaleEndAngle; }
            set
            {
                variables.ScaleEndAngle = value;
                NotifyPropertyChanged("ScaleEndAngle");
            }
        }

        #endregion radialGauge Scale

        #region radialGauge Needle

        [PropertyOrder(1200)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleVisible")]
        public Visibility NeedleVisibility
        {
            get { return variables.NeedleVisibility; }
            set
            {
                variables.NeedleVisibility = value;
                NotifyPropertyChanged("NeedleVisibility");
            }
        }

        [PropertyOrder(1201)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleBgColor")]
        public Brush NeedleBackground
        {
            get { return variables.NeedleBackground; }
            set
            {
                variables.NeedleBackground = value;
                NotifyPropertyChanged("NeedleBackground");
            }
        }

        /// <summary>
        /// NumberRange(0, 1, 1) together with SliderEditor edits this extent on a slider between 0
        /// and 1. The needle, range, label and tick extents all use the same setup.
        /// </summary>
        [PropertyOrder(1202), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleExtStart")]
        public double NeedleStartExtent
        {
            get { return variables.NeedleStartExtent; }
            set
            {
                variables.NeedleStartExtent = value;
                NotifyPropertyChanged("NeedleStartExtent");
            }
        }

        [PropertyOrder(1203), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Needle")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleExtEnd")]
        public double NeedleEndExtent
        {
            get { return variables.NeedleEndExtent; }
            set
            {
                variables.NeedleEndExtent = value;
                NotifyPropertyChanged("NeedleEndExtent");
            }
        }

        #endregion radialGauge Needle

        #region radialGauge Range

        [PropertyOrder(1300)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeVisible")]
        public Visibility RangeVisibility
        {
            get { return variables.RangeVisibility; }
            set
            {
                variables.RangeVisibility = value;
                NotifyPropertyChanged("RangeVisibility");
            }
        }

        [PropertyOrder(1301)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeFill")]
        public Brush RangeFill
        {
            get { return variables.RangeFill; }
            set
            {
                variables.RangeFill = value;
                NotifyPropertyChanged("RangeFill");
            }
        }

        [PropertyOrder(1302), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtInStart")]
        public double RangeInnerExtentStart
        {
            get { return variables.RangeInnerExtentStart; }
            set
            {
                variables.RangeInnerExtentStart = value;
                NotifyPropertyChanged("RangeInnerExtentStart");
            }
        }

        [PropertyOrder(1303), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtInEnd")]
        public double RangeInnerExtentEnd
        {
            get { return variables.RangeInnerExtentEnd; }
            set
            {
                variables.RangeInnerExtentEnd = value;
                NotifyPropertyChanged("RangeInnerExtentEnd");
            }
        }

        [PropertyOrder(1304), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtOut")]
        public double RangeOuterExtent
        {
            get { return variables.RangeOuterExtent; }
            set
            {
                variables.RangeOuterExtent = value;
                NotifyPropertyChanged("RangeOuterExtent");
            }
        }

        [PropertyOrder(1305), Validation("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeStart")]
        public double RangeStartValue
        {
            get { return variables.RangeStartValue; }
            set
            {
                variables.RangeStartValue = value;
                NotifyPropertyChanged("RangeStartValue");
            }
        }

        [PropertyOrder(1306), Validation("MinValue=-1000000000;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Range")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelVisible")]
        public double RangeEndValue
        {
            get { return variables.RangeEndValue; }
            set
            {
                variables.RangeEndValue = value;
                NotifyPropertyChanged("RangeEndValue");
            }
        }

        #endregion radialGauge Range

        #region radialGauge Label

        /// <summary>
        /// Validation allows 0 to one billion for the label spacing; TickInterval uses the same
        /// bounds.
        /// </summary>
        [PropertyOrder(1400), Validation("MinValue=0;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelInterval")]
        public double LabelInterval
        {
            get { return variables.LabelInterval; }
            set
            {
                variables.LabelInterval = value;
                NotifyPropertyChanged("LabelInterval");
            }
        }

        [PropertyOrder(1401), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelExtent")]
        public double LabelExtent
        {
            get { return variables.LabelExtent; }
            set
            {
                variables.LabelExtent = value;
                NotifyPropertyChanged("LabelExtent");
            }
        }

        [PropertyOrder(1402)]
        [CategoryLoc("Manager_Property_Element_Title_Settings_Label")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelOrient")]
        public RadialLabelOrientation LabelOrientation
        {
            get { return variables.LabelOrientation; }
            set
            {
                variables.LabelOrientation = value;
                NotifyPropertyChanged("LabelOrientation");
            }
        }

        #endregion radialGauge Label

        #region radialGauge Tick

        [PropertyOrder(1500)]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickVisible")]
        public Visibility TickVisibility
        {
            get { return variables.TickVisibility; }
            set
            {
                variables.TickVisibility = value;
                NotifyPropertyChanged("TickVisibility");
            }
        }

        [PropertyOrder(1500), Validation("MinValue=0;MaxValue=1000000000;NaN")]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickInterval")]
        public double TickInterval
        {
            get { return variables.TickInterval; }
            set
            {
                variables.TickInterval = value;
                NotifyPropertyChanged("TickInterval");
            }
        }

        [PropertyOrder(1501), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickExtStart")]
        public double TickStartExtent
        {
            get { return variables.TickStartExtent; }
            set
            {
                // A start is stored only if it is strictly below the current end, and otherwise
                // the old value stays. With an end of 0.8, setting 0.5 is stored, while 0.8 or 0.9
                // is ignored. The notification is raised even when the value was refused.
                if (this.TickEndExtent > value)
                    variables.TickStartExtent = value;
                NotifyPropertyChanged("TickStartExtent");
            }
        }

        [PropertyOrder(1502), NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickExtEnd")]
        public double TickEndExtent
        {
            get { return variables.TickEndExtent; }
            set
            {
                // An end is stored only if it is strictly above the current start. Because of the
                // two checks, moving start 0.2 and end 0.4 to 0.6 and 0.9 needs the end set first:
                // setting the start to 0.6 first is refused, since 0.6 is not below 0.4.
                if (this.TickStartExtent < value)
                    variables.TickEndExtent = value;
                NotifyPropertyChanged("TickEndExtent");
            }
        }

        #endregion radialGauge Tick

        /// <summary>
        /// Hidden from the property grid and not bound to the gauge; these auto-properties only
        /// hold whatever is assigned to them, as does HorizontalContentAlignment below.
        /// </summary>
        [PropertyIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public VerticalAlignment VerticalContentAlignment
        {
            get;
            set;
        }

        [PropertyIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public HorizontalAlignment HorizontalContentAlignment
        {
            get;
            set;
        }

        #endregion Property

        public System.Windows.Media.Visual LoadVisualDataProperty()
        {
            // Reads the shared template stored under VisualProperty_DataColumnOnly in the
            // application resources. The resource must be present as a DataTemplate for
            // LoadContent to succeed.
            DataTemplate dataTemp = Application.Current.Resources["VisualProperty_DataColumnOnly"] as DataTemplate;

            // LoadContent builds a new instance of the template's content on each call, and the
            // result is returned as a Visual.
            return dataTemp.LoadContent() as Visual;
        }

        /// <summary>
        /// Snapshot of the gauge's part settings, one field for each settings property above, read
        /// from the control once at construction.
        /// </summary>
        private struct Variables
        {
            internal double ScaleStartValue;
            internal double ScaleEndValue;
            internal double ScaleStartAngle;
            internal double ScaleEndAngle;

            internal Visibility NeedleVisibility;
            internal Brush NeedleBackground;
            internal double NeedleStartExtent;
            internal double NeedleEndExtent;

            internal Visibility RangeVisibility;
            internal Brush RangeFill;
            internal double RangeInnerExtentStart;
            internal double RangeInnerExtentEnd;
            internal double RangeOuterExtent;
            internal double RangeStartValue;
            internal double RangeEndValue;

            internal double LabelInterval;
            internal double LabelExtent;
            internal RadialLabelOrientation LabelOrientation;

            internal Visibility TickVisibility;
            internal double TickInterval;
            internal double TickStartExtent;
            internal double TickEndExtent;

            public Variables(uRadialGauge cRadialGauge)
            {
                // Applies the control's template before any PART_ member is read below.
                cRadialGauge.ApplyTemplate();

                // Values are copied in the same groups as the bindings: scale, needle, range,
                // label and tick. From here on the getters return these copies rather than reading
                // the control.
                this.ScaleStartValue = cRadialGauge.PART_RadialGaugeScale.StartValue;
                this.ScaleEndValue = cRadialGauge.PART_RadialGaugeScale.EndValue;
                this.ScaleStartAngle = cRadialGauge.PART_RadialGaugeScale.StartAngle;
                this.ScaleEndAngle = cRadialGauge.PART_RadialGaugeScale.EndAngle;

                this.NeedleVisibility = cRadialGauge.PART_RadialGaugeNeedle.Visibility;
                // Brush is a reference type, so NeedleBackground here and RangeFill below hold the
                // same brush objects as the parts, not new brushes.
                this.NeedleBackground = cRadialGauge.PART_RadialGaugeNeedle.Background;
                this.NeedleStartExtent = cRadialGauge.PART_RadialGaugeNeedle.StartExtent;
                this.NeedleEndExtent = cRadialGauge.PART_RadialGaugeNeedle.EndExtent;

                this.RangeVisibility = cRadialGauge.PART_RadialGaugeRange.Visibility;
                this.RangeFill = cRadialGauge.PART_RadialGaugeRange.Fill;
                this.RangeInnerExtentStart = cRadialGauge.PART_RadialGaugeRange.InnerExtentStart;
                this.RangeInnerExtentEnd = cRadialGauge.PART_RadialGaugeRange.InnerExtentEnd;
                this.RangeOuterExtent = cRadialGauge.PART_RadialGaugeRange.OuterExtent;
                this.RangeStartValue = cRadialGauge.PART_RadialGaugeRange.StartValue;
                this.RangeEndValue = cRadialGauge.PART_RadialGaugeRange.EndValue;

                this.LabelInterval = cRadialGauge.PART_RadialGaugeLabelGroup.Interval;
                this.LabelExtent = cRadialGauge.PART_RadialGaugeLabelGroup.Extent;
                this.LabelOrientation = cRadialGauge.PART_RadialGaugeLabelGroup.Orientation;

                this.TickVisibility = cRadialGauge.PART_RadialGaugeTickMarkGroup.Visibility;
                this.TickInterval = cRadialGauge.PART_RadialGaugeTickMarkGroup.Interval;
                // The tick extents read here are the starting point that the strict
                // start-below-end and end-above-start checks in the setters compare against.
                this.TickStartExtent = cRadialGauge.PART_RadialGaugeTickMarkGroup.StartExtent;
                this.TickEndExtent = cRadialGauge.PART_RadialGaugeTickMarkGroup.EndExtent;
            }
        }
    }
}
