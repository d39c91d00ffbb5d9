/*
 * Turns a uDataChart into a designer element whose plot area, axis, series and legend settings
 * appear as grid-editable properties and are pushed onto the chart through bindings. The
 * constructor first copies the chart's current settings into a private Variables struct. It then
 * binds each chart or template-part property to the matching property on this element, so those
 * copied values become the starting values shown in the grid. Each property setter writes the
 * struct and raises PropertyChanged by name. A handler reacts to Mode by toggling series animation
 * and loading random sample rows in Design mode, and to LegendPanelType by re-templating and
 * rebinding. UpdateData binds the chart's DataTable to the worker data once, after the base
 * update.
 */
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors;
using com.JALSAVAN.WPF.Infragistics.Controls;
using System.ComponentModel;
using System.Data;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
    /// <summary>
    /// Abstract, so only subclasses are created. They inherit the full binding set and can override
    /// SeriesThickness, the one virtual setting here.
    /// </summary>
    public abstract class SB_DataChart : SB_Portlet
    {
        /// <summary>
        /// Assigned from targetElement with as, so it is null when the target is not a uDataChart.
        /// The Variables constructor dereferences it straight away, so every caller must pass a
        /// uDataChart.
        /// </summary>
        public uDataChart cDataChart;
        /// <summary>
        /// Holds every chart setting. Because it is a struct stored in a field, setters such as
        /// variables.AxisXMinimum = value change it in place. Exposing it through a property
        /// instead would make those member assignments fail to compile.
        /// </summary>
        private Variables variables;

        /// <summary>
        /// Order matters here. The struct must be filled before ThisApplyBindings runs, so the
        /// bound properties start from the chart's own values rather than the struct's default
        /// zeros and nulls. The handler is attached after the bindings, and from then on Mode and
        /// LegendPanelType changes reach it.
        /// </summary>
        public SB_DataChart(SBBaseControl baseControl, FrameworkElement targetElement, SBPortlet cSBPortlet)
            : base(baseControl, targetElement, cSBPortlet)
        {
            cDataChart = targetElement as uDataChart;
            variables = new Variables(cDataChart);

            // Runs only this class's bindings. Calling the virtual ApplyBindings here would also
            // run the base class's bindings again.
            ThisApplyBindings();
            PropertyChanged += new PropertyChangedEventHandler(SB_DataChart_PropertyChanged);

            PortletVisible = true;
            ElementDataType = DataManager.DATA_TYPE.Chart;
        }

        /// <summary>
        /// Rebinds everything: the base bindings first, then this class's chart bindings. The
        /// LegendPanelType handler calls it right after re-applying the chart template.
        /// </summary>
        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        /// <summary>
        /// Binds each chart-side property to a property on this element, named by its path string,
        /// so each string must match the property name exactly. Plot-area settings target
        /// PART_DataChart, label settings target the X and Y AxisLabelSettings objects, and legend
        /// font and colours target PART_Legend. The rest target uDataChart's own dependency
        /// properties.
        /// </summary>
        private void ThisApplyBindings()
        {
            DsnBinding.SetBinding(cDataChart.PART_DataChart,
                Infragistics.Controls.SeriesViewer.PlotAreaBackgroundProperty,
                this, "PlotAreaBackground");
            DsnBinding.SetBinding(cDataChart.PART_DataChart,
                Infragistics.Controls.SeriesViewer.PlotAreaBorderBrushProperty,
                this, "PlotAreaBorderBrush");
            DsnBinding.SetBinding(cDataChart.PART_DataChart,
                Infragistics.Controls.SeriesViewer.PlotAreaBorderThicknessProperty,
                this, "PlotAreaBorderThickness");

            // AxisForeground and AxisFontSize are bound to the X labels here and to the Y labels
            // below, so one value styles both axes. Extent, angle and visibility have separate X
            // and Y properties.
            DsnBinding.SetBinding(cDataChart.AxisXLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.ForegroundProperty,
                this, "AxisForeground");
            DsnBinding.SetBinding(cDataChart.AxisXLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.FontSizeProperty,
                this, "AxisFontSize");
            DsnBinding.SetBinding(cDataChart.AxisXLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.ExtentProperty,
                this, "AxisXExtent");
            DsnBinding.SetBinding(cDataChart.AxisXLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.AngleProperty,
                this, "AxisXAngle");
            DsnBinding.SetBinding(cDataChart.AxisXLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.VisibilityProperty,
                this, "AxisXLabelVisibility");

            DsnBinding.SetBinding(cDataChart.AxisYLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.ForegroundProperty,
                this, "AxisForeground");
            DsnBinding.SetBinding(cDataChart.AxisYLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.FontSizeProperty,
                this, "AxisFontSize");
            DsnBinding.SetBinding(cDataChart.AxisYLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.ExtentProperty,
                this, "AxisYExtent");
            DsnBinding.SetBinding(cDataChart.AxisYLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.AngleProperty,
                this, "AxisYAngle");
            DsnBinding.SetBinding(cDataChart.AxisYLabelSettings,
                Infragistics.Controls.Charts.AxisLabelSettings.VisibilityProperty,
                this, "AxisYLabelVisibility");

            // Interval, range, stroke thickness, inversion and category gap are bound on
            // uDataChart itself, not on PART_DataChart or the label settings.
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisXIntervalProperty,
                this, "AxisXInterval");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisYIntervalProperty,
                this, "AxisYInterval");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisXMinimumProperty,
                this, "AxisXMinimum");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisYMinimumProperty,
                this, "AxisYMinimum");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisXMaximumProperty,
                this, "AxisXMaximum");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisYMaximumProperty,
                this, "AxisYMaximum");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisXMajorStrokeThicknessProperty,
                this, "AxisXMajorStrokeThickness");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisYMajorStrokeThicknessProperty,
                this, "AxisYMajorStrokeThickness");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisXInvertedProperty,
                this, "AxisXInverted");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisYInvertedProperty,
                this, "AxisYInverted");
            DsnBinding.SetBinding(cDataChart, uDataChart.AxisCategoryGapProperty,
                this, "AxisCategoryGap");
            DsnBinding.SetBinding(cDataChart, uDataChart.SeriesOpacityProperty,
                this, "SeriesOpacity");
            DsnBinding.SetBinding(cDataChart, uDataChart.SeriesThicknessProperty,
                this, "SeriesThickness");
            // The chart property is MarkerType, but this class names its own property
            // SeriesMarkerType, and the path string uses this class's name.
            DsnBinding.SetBinding(cDataChart, uDataChart.MarkerTypeProperty,
                this, "SeriesMarkerType");
            DsnBinding.SetBinding(cDataChart, uDataChart.CrosshairVisibilityProperty,
                this, "CrosshairVisibility");

            DsnBinding.SetBinding(cDataChart, uDataChart.LegendVisibilityProperty,
                this, "LegendVisibility");
            // LegendPanelType is bound like the other settings. Changing it also makes the
            // PropertyChanged handler re-apply the template and rebind.
            DsnBinding.SetBinding(cDataChart, uDataChart.LegendPanelTypeProperty,
                this, "LegendPanelType");
            DsnBinding.SetBinding(cDataChart, uDataChart.LegendVerticalAlignmentProperty,
                this, "LegendVerticalAlignment");
            DsnBinding.SetBinding(cDataChart, uDataChart.LegendHorizontalAlignmentProperty,
                this, "LegendHorizontalAlignment");
            DsnBinding.SetBinding(cDataChart, uDataChart.LegendMarginProperty,
                this, "LegendMargin");
            DsnBinding.SetBinding(cDataChart, uDataChart.LegendOrientationProperty,
                this, "LegendOrientation");
            // The PART_Legend expressions are evaluated when this method runs, so these three
            // bindings attach to whichever legend object the chart holds at that moment. Calling
            // ApplyBindings after ApplyTemplate, as the LegendPanelType handler does, attaches
            // them to the current part.
            DsnBinding.SetBinding(cDataChart.PART_Legend, Control.FontSizeProperty,
                this, "LegendFontSize");
            DsnBinding.SetBinding(cDataChart.PART_Legend, Control.ForegroundProperty,
                this, "LegendForeground");
            DsnBinding.SetBinding(cDataChart.PART_Legend, Control.BackgroundProperty,
                this, "LegendBackground");
        }

        /// <summary>
        /// Handles this element's own PropertyChanged, which every setter here raises by name.
        /// PropertyName is compared with Equals called directly on it, so it must not be null. Any
        /// name other than Mode and LegendPanelType is ignored.
        /// </summary>
        private void SB_DataChart_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Mode"))
            {
                // Animation is off in Design mode and on in every other mode. For example,
                // switching from Design to any other mode sets IsAnimationSeries to true.
                cDataChart.IsAnimationSeries = (Mode == DsnElementMode.Design) ? false : true;

                // Each change into Design mode builds a new random sample table, replacing
                // whatever DataTable the chart was showing.
                if (Mode == DsnElementMode.Design)
                    ActSampleCharting();
            }
            else if (e.PropertyName.Equals("LegendPanelType"))
            {
                // Every LegendPanelType set reaches this branch, even with an unchanged value,
                // because the setters never compare old and new values. The chart re-applies its
                // template, and all bindings, including the base ones, are set again.
                cDataChart.ApplyTemplate();
                ApplyBindings();
            }
        }        

        /// <summary>
        /// Fills the chart with throwaway preview data: five rows, each with a string Category key
        /// and three integer series.
        /// </summary>
        private void ActSampleCharting() 
        {
            DataTable dT = new DataTable();
            dT.Columns.Add("Category", typeof(string));
            dT.Columns.Add("Series1", typeof(int));
            dT.Columns.Add("Series2", typeof(int));
            dT.Columns.Add("Series3", typeof(int));
            Random rnd = new Random();

            // Read once, so all five labels count from the same instant instead of calling Now on
            // every row.
            DateTime tmpDate = DateTime.Now;

            for (int i = 0; i < 5; i++)
            {
                DataRow dr = dT.NewRow();
                // Labels step five minutes apart in 24-hour HH:mm format. Starting at 23:52 gives
                // 23:52, 23:57, 00:02, 00:07 and 00:12, so near midnight the labels wrap and no
                // longer sort in time order.
                dr[0] = tmpDate.AddMinutes(i * 5).ToString("HH:mm");
                // Next(0, 200) excludes its upper bound, so each series value falls between 0 and
                // 199 inclusive.
                dr[1] = rnd.Next(0, 200);
                dr[2] = rnd.Next(0, 200);
                dr[3] = rnd.Next(0, 200);
                dT.Rows.Add(dr);
            }

            // KeyColumn names the string column that holds the categories. It is set before
            // DataTable, the same order UpdateData follows.
            cDataChart.KeyColumn = "Category";
            // This assigns the table directly instead of binding it. When this setter stores
            // through DataTableProperty, WPF replaces the OneWay binding from UpdateData with this
            // local value. The next UpdateData call then finds no binding and creates it again.
            cDataChart.DataTable = dT;
        }

        /// <summary>
        /// Runs the base update first, then binds the chart's data. The IsDataBound check makes
        /// later calls skip the binding, so KeyColumn keeps the Data.BaseColumn value read on the
        /// first call.
        /// </summary>
        public override void UpdateData()
        {
            base.UpdateData();
            
            if (!BindingOperations.IsDataBound(cDataChart, uDataChart.DataTableProperty))
            {
                cDataChart.KeyColumn = Data.BaseColumn;
                // Binds OneWay to ElementWorkerData's DataTable property. The chart picks up a new
                // table when that source reports a change, and nothing flows from the chart back
                // to the source.
                cDataChart.SetBinding(uDataChart.DataTableProperty, new Binding("DataTable") { Mode = BindingMode.OneWay, Source = ElementWorkerData });
            }
        }

        #region Properties
        //---SB Properties
        [PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBDataChart))]
        [System.ComponentModel.Browsable(true)]
        public override string StyleName
        {
            // Passes straight through to the base property. The override adds only the attributes
            // above: the SBDataChart style editor and grid visibility.
            get { return base.StyleName; }
            set { base.StyleName = value; }
        }

        /// <summary>
        /// Every setting below follows one pattern. The getter reads the matching Variables field,
        /// and the setter writes it and raises PropertyChanged with a name that must equal the
        /// binding path in ThisApplyBindings. PropertyOrder groups them: 10x plot area, 20x axis,
        /// 30x series, 40x legend.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBgColor")]
        [PropertyOrder(103)]
        public Brush PlotAreaBackground
        {
            get { return variables.PlotAreaBackground; }
            set { variables.PlotAreaBackground = value; NotifyPropertyChanged("PlotAreaBackground"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBdrColor")]
        [PropertyOrder(104)]
        public Brush PlotAreaBorderBrush
        {
            get { return variables.PlotAreaBorderBrush; }
            set { variables.PlotAreaBorderBrush = value; NotifyPropertyChanged("PlotAreaBorderBrush"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBdrThick")]
        [PropertyOrder(105)]
        public Thickness PlotAreaBorderThickness
        {
            get { return variables.PlotAreaBorderThickness; }
            set { variables.PlotAreaBorderThickness = value; NotifyPropertyChanged("PlotAreaBorderThickness"); }
        }

        /// <summary>
        /// A single value for both axes. Its starting value is copied from the X axis label
        /// settings only.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisFgColor")]
        [PropertyOrder(201)]
        public Brush AxisForeground
        {
            get { return variables.AxisForeground; }
            set { variables.AxisForeground = value; NotifyPropertyChanged("AxisForeground"); }
        }

        /// <summary>
        /// Also shared by both axes, and likewise copied from the X labels only, so a different Y
        /// font size set on the chart beforehand is replaced once the bindings apply.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisFontSize")]
        [PropertyOrder(202)]
        public double AxisFontSize
        {
            get { return variables.AxisFontSize; }
            set { variables.AxisFontSize = value; NotifyPropertyChanged("AxisFontSize"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisExtentX")]
        [PropertyOrder(203)]
        public double AxisXExtent
        {
            get { return variables.AxisXExtent; }
            set { variables.AxisXExtent = value; NotifyPropertyChanged("AxisXExtent"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisExtentY")]
        [PropertyOrder(204)]
        public double AxisYExtent
        {
            get { return variables.AxisYExtent; }
            set { variables.AxisYExtent = value; NotifyPropertyChanged("AxisYExtent"); }
        }

        /// <summary>
        /// Unlike the other axis settings, both angles start at 0 rather than at the chart's
        /// current angle, so binding sets both label angles to 0 when the element is built.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisLabelAngleX")]
        [PropertyOrder(205)]
        public double AxisXAngle
        {
            get { return variables.AxisXAngle; }
            set { variables.AxisXAngle = value; NotifyPropertyChanged("AxisXAngle"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisLabelAngleX")]
        [PropertyOrder(206)]
        public double AxisYAngle
        {
            get { return variables.AxisYAngle; }
            set { variables.AxisYAngle = value; NotifyPropertyChanged("AxisYAngle"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXLabelVisibility")]
        [PropertyOrder(207)]
        public Visibility AxisXLabelVisibility
        {
            get { return variables.AxisXLabelVisibility; }
            set { variables.AxisXLabelVisibility = value; NotifyPropertyChanged("AxisXLabelVisibility"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYLabelVisibility")]
        [PropertyOrder(208)]
        public Visibility AxisYLabelVisibility
        {
            get { return variables.AxisYLabelVisibility; }
            set { variables.AxisYLabelVisibility = value; NotifyPropertyChanged("AxisYLabelVisibility"); }
        }

        /// <summary>
        /// Interval, minimum and maximum values pass to uDataChart as they are; this class applies
        /// no range or ordering rule to them.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisIntervalX")]
        [PropertyOrder(209)]
        public double AxisXInterval
        {
            get { return variables.AxisXInterval; }
            set { variables.AxisXInterval = value; NotifyPropertyChanged("AxisXInterval"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisIntervalY")]
        [PropertyOrder(210)]
        public double AxisYInterval
        {
            get { return variables.AxisYInterval; }
            set { variables.AxisYInterval = value; NotifyPropertyChanged("AxisYInterval"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMinX")]
        [PropertyOrder(211)]
        public double AxisXMinimum
        {
            get { return variables.AxisXMinimum; }
            set { variables.AxisXMinimum = value; NotifyPropertyChanged("AxisXMinimum"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMinY")]
        [PropertyOrder(212)]
        public double AxisYMinimum
        {
            get { return variables.AxisYMinimum; }
            set { variables.AxisYMinimum = value; NotifyPropertyChanged("AxisYMinimum"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMaxX")]
        [PropertyOrder(213)]
        public double AxisXMaximum
        {
            get { return variables.AxisXMaximum; }
            set { variables.AxisXMaximum = value; NotifyPropertyChanged("AxisXMaximum"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMaxY")]
        [PropertyOrder(214)]
        public double AxisYMaximum
        {
            get { return variables.AxisYMaximum; }
            set { variables.AxisYMaximum = value; NotifyPropertyChanged("AxisYMaximum"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXMajorStrokeThickness")]
        [PropertyOrder(215)]
        public double AxisXMajorStrokeThickness
        {
            get { return variables.AxisXMajorStrokeThickness; }
            set { variables.AxisXMajorStrokeThickness = value; NotifyPropertyChanged("AxisXMajorStrokeThickness"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYMajorStrokeThickness")]
        [PropertyOrder(216)]
        public double AxisYMajorStrokeThickness
        {
            get { return variables.AxisYMajorStrokeThickness; }
            set { variables.AxisYMajorStrokeThickness = value; NotifyPropertyChanged("AxisYMajorStrokeThickness"); }
        }

        /// <summary>
        /// Inversion is kept separately for each axis and is bound to uDataChart's own
        /// AxisXInverted and AxisYInverted properties.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXInverted")]
        [PropertyOrder(217)]
        public bool AxisXInverted
        {
            get { return variables.AxisXInverted; }
            set { variables.AxisXInverted = value; NotifyPropertyChanged("AxisXInverted"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYInverted")]
        [PropertyOrder(218)]
        public bool AxisYInverted
        {
            get { return variables.AxisYInverted; }
            set { variables.AxisYInverted = value; NotifyPropertyChanged("AxisYInverted"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Axis")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisCategoryGap")]
        [PropertyOrder(219)]
        public double AxisCategoryGap
        {
            get { return variables.AxisCategoryGap; }
            set { variables.AxisCategoryGap = value; NotifyPropertyChanged("AxisCategoryGap"); }
        }

        /// <summary>
        /// Edited through a slider, with NumberRange giving bounds of 0 and 1, which match the
        /// transparent-to-opaque scale of WPF opacity.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesOpacity")]
        [NumberRange(0, 1, 1)]
        [PropertyEditor(typeof(SliderEditor))]
        [PropertyOrder(301)]
        public double SeriesOpacity
        {
            get { return variables.SeriesOpacity; }
            set { variables.SeriesOpacity = value; NotifyPropertyChanged("SeriesOpacity"); }
        }

        /// <summary>
        /// The only virtual setting here. An override is still bound, because the SeriesThickness
        /// path resolves to the overriding property.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesThickness")]
        [PropertyOrder(302)]
        public virtual double SeriesThickness
        {
            get { return variables.SeriesThickness; }
            set { variables.SeriesThickness = value; NotifyPropertyChanged("SeriesThickness"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesMarkerType")]
        [PropertyOrder(303)]
        public Infragistics.Controls.Charts.MarkerType SeriesMarkerType
        {
            get { return variables.SeriesMarkerType; }
            set { variables.SeriesMarkerType = value; NotifyPropertyChanged("SeriesMarkerType"); }
        }

        /// <summary>
        /// Bound to uDataChart's CrosshairVisibility and listed in the Series group of the grid.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Series")]
        [PropertyOrder(304)]
        public Visibility CrosshairVisibility
        {
            get { return variables.CrosshairVisibility; }
            set { variables.CrosshairVisibility = value; NotifyPropertyChanged("CrosshairVisibility"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVisibility")]
        [PropertyOrder(400)]
        public Visibility LegendVisibility
        {
            get { return variables.LegendVisibility; }
            set { variables.LegendVisibility = value; NotifyPropertyChanged("LegendVisibility"); }
        }

        /// <summary>
        /// Besides its binding, every set of this property makes the PropertyChanged handler call
        /// ApplyTemplate and then ApplyBindings.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendPanel")]
        [PropertyOrder(401)]
        public uDataChart.emLegendPanelType LegendPanelType
        {
            get { return variables.LegendPanelType; }
            set { variables.LegendPanelType = value; NotifyPropertyChanged("LegendPanelType"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVAlign")]
        [PropertyOrder(402)]
        public VerticalAlignment LegendVerticalAlignment
        {
            get { return variables.LegendVerticalAlignment; }
            set { variables.LegendVerticalAlignment = value; NotifyPropertyChanged("LegendVerticalAlignment"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendHAlign")]
        [PropertyOrder(403)]
        public HorizontalAlignment LegendHorizontalAlignment
        {
            get { return variables.LegendHorizontalAlignment; }
            set { variables.LegendHorizontalAlignment = value; NotifyPropertyChanged("LegendHorizontalAlignment"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendMargin")]
        [PropertyOrder(404)]
        public Thickness LegendMargin
        {
            get { return variables.LegendMargin; }
            set { variables.LegendMargin = value; NotifyPropertyChanged("LegendMargin"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendOrientation")]
        [PropertyOrder(405)]
        public System.Windows.Controls.Orientation LegendOrientation
        {
            get { return variables.LegendOrientation; }
            set { variables.LegendOrientation = value; NotifyPropertyChanged("LegendOrientation"); }
        }

        /// <summary>
        /// Legend font size and both legend brushes are applied to PART_Legend, not to uDataChart.
        /// </summary>
        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFontSize")]
        [PropertyOrder(406)]
        public double LegendFontSize
        {
            get { return variables.LegendFontSize; }
            set { variables.LegendFontSize = value; NotifyPropertyChanged("LegendFontSize"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFgColor")]
        [PropertyOrder(407)]
        public Brush LegendForeground
        {
            get { return variables.LegendForeground; }
            set { variables.LegendForeground = value; NotifyPropertyChanged("LegendForeground"); }
        }

        [CategoryLoc("Manager_Property_Element_Title_Settings_Legend")]
        [DescriptionLoc("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendBgColor")]
        [PropertyOrder(408)]
        public Brush LegendBackground
        {
            get { return variables.LegendBackground; }
            set { variables.LegendBackground = value; NotifyPropertyChanged("LegendBackground"); }
        }

        /// <summary>
        /// These four are plain auto-properties hidden from the property grid. None of them appears
        /// in ThisApplyBindings, so setting them does not change the chart through this class.
        /// </summary>
        [PropertyIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public Brush Foreground { get; set; }
        [PropertyIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public JALSAVAN.WPF.AppCore.Class.FontSet FontSet { get; set; }
        [PropertyIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public VerticalAlignment VerticalContentAlignment { get; set; }
        [PropertyIgnore(true)]
        [System.ComponentModel.Browsable(false)]
        public HorizontalAlignment HorizontalContentAlignment { get; set; }
        #endregion
        #region Variable
        /// <summary>
        /// Copy of the chart's settings, taken once when the element is built. After that, the
        /// properties read and write it and the bindings carry its values to the chart.
        /// </summary>
        struct Variables
        {
            //Plot Setting
            internal Brush PlotAreaBackground;
            internal Brush PlotAreaBorderBrush;
            internal Thickness PlotAreaBorderThickness;

            //Axis Setting
            internal Brush AxisForeground;
            /// <summary>
            /// One font size for both axes, copied from the X label settings.
            /// </summary>
            internal double AxisFontSize;
            internal double AxisXExtent;
            internal double AxisYExtent;
            internal double AxisXInterval;
            internal double AxisYInterval;
            internal double AxisXMinimum;
            internal double AxisYMinimum;
            internal double AxisXMaximum;
            internal double AxisYMaximum;
            /// <summary>
            /// These two are not copied from the chart. The constructor sets them to 0.
            /// </summary>
            internal double AxisXAngle;
            internal double AxisYAngle;
            internal Visibility AxisXLabelVisibility;
            internal Visibility AxisYLabelVisibility;
            internal double AxisXMajorStrokeThickness;
            internal double AxisYMajorStrokeThickness;
            internal bool AxisXInverted;
            internal bool AxisYInverted;
            internal double AxisCategoryGap;

            //Series Setting
            internal double SeriesOpacity;
            /// <summary>
            /// Copied from uDataChart, so a subclass overriding SeriesThickness still starts from
            /// the chart's value unless the override ignores this field.
            /// </summary>
            internal double SeriesThickness;
            internal Infragistics.Controls.Charts.MarkerType SeriesMarkerType;
            internal Visibility CrosshairVisibility;

            //Legend Setting
            internal Visibility LegendVisibility;
            /// <summary>
            /// Changes to this value are the only setting that triggers a template re-apply.
            /// </summary>
            internal uDataChart.emLegendPanelType LegendPanelType;
            internal VerticalAlignment LegendVerticalAlignment;
            internal HorizontalAlignment LegendHorizontalAlignment;
            internal Thickness LegendMargin;
            internal System.Windows.Controls.Orientation LegendOrientation;
            internal double LegendFontSize;
            internal Brush LegendForeground;
            internal Brush LegendBackground;

            /// <summary>
            /// The template is applied first because PART_DataChart and PART_Legend, read below,
            /// come from the chart template and may not be set before it is applied.
            /// </summary>
            public Variables(uDataChart cDataChart)
            {
                cDataChart.ApplyTemplate();

                PlotAreaBackground = cDataChart.PART_DataChart.PlotAreaBackground;
                PlotAreaBorderBrush = cDataChart.PART_DataChart.PlotAreaBorderBrush;
                PlotAreaBorderThickness = cDataChart.PART_DataChart.PlotAreaBorderThickness;
                AxisForeground = cDataChart.AxisXLabelSettings.Foreground;
                AxisFontSize = cDataChart.AxisXLabelSettings.FontSize;
                AxisXExtent = cDataChart.AxisXLabelSettings.Extent;
                AxisYExtent = cDataChart.AxisYLabelSettings.Extent;
                AxisXInterval = cDataChart.AxisXInterval;
                AxisYInterval = cDataChart.AxisYInterval;
                AxisXMinimum = cDataChart.AxisXMinimum;
                AxisYMinimum = cDataChart.AxisYMinimum;
                AxisXMaximum = cDataChart.AxisXMaximum;
                AxisYMaximum = cDataChart.AxisYMaximum;
                // Both angles start at 0, whatever the chart's labels currently use.
                AxisXAngle = 0;
                AxisYAngle = 0;
                AxisXLabelVisibility = cDataChart.AxisXLabelSettings.Visibility;
                AxisYLabelVisibility = cDataChart.AxisYLabelSettings.Visibility;
                AxisXMajorStrokeThickness = cDataChart.AxisXMajorStrokeThickness;
                AxisYMajorStrokeThickness = cDataChart.AxisYMajorStrokeThickness;
                AxisXInverted = cDataChart.AxisXInverted;
                AxisYInverted = cDataChart.AxisYInverted;
                AxisCategoryGap = cDataChart.AxisCategoryGap;
                SeriesOpacity = cDataChart.SeriesOpacity;
                SeriesThickness = cDataChart.SeriesThickness;
                SeriesMarkerType = cDataChart.MarkerType;
                CrosshairVisibility = cDataChart.CrosshairVisibility;
                LegendVisibility = cDataChart.LegendVisibility;
                LegendPanelType = cDataChart.LegendPanelType;
                LegendVerticalAlignment = cDataChart.LegendVerticalAlignment;
                LegendHorizontalAlignment = cDataChart.LegendHorizontalAlignment;
                LegendMargin = cDataChart.LegendMargin;
                LegendOrientation = cDataChart.LegendOrientation;
                // The legend values come from the PART_Legend control found after ApplyTemplate,
                // matching where ThisApplyBindings binds them.
                LegendFontSize = cDataChart.PART_Legend.FontSize;
                LegendForeground = cDataChart.PART_Legend.Foreground;
                LegendBackground = cDataChart.PART_Legend.Background;
            }
        }
        #endregion
    }
}
