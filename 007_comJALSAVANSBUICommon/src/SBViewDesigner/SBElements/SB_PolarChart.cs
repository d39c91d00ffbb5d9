/*
 * Turns a polar chart control into an element that the designer can configure. Each chart, axis
 * and legend setting lives in a private struct, seeded from built-in defaults and from the chart's
 * own series state. Each setting appears in the property grid as a property that raises a change
 * notification, and ThisApplyBindings binds those properties onto the chart and its polar X and Y
 * axis settings. The PropertyChanged handler redraws random sample data in design mode, swaps the
 * default series settings when the series type changes and pushes palette changes to the chart.
 * UpdateData binds the chart's DataTable to the worker data on its first run and only refreshes
 * the chart after that.
 */
#region Namespaces

using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

using System.ComponentModel;
using System.Windows.Threading;
using System.Collections.ObjectModel;

using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using static com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class.PropertyEditors;
using DevExpress.Xpf.Charts;
using System.Windows.Controls.WpfPropertyGrid;
using com.JALSAVAN.WPF.DevExpress.Controls;
using com.JALSAVAN.WPF.Controls.UIDesigner;
using com.JALSAVAN.WPF.AppCore.Class;

#endregion

namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements
{
	/// <summary>
	/// Inherits SB_Portlet and implements ISBControlDataSet
	/// </summary>
	public class SB_PolarChart : SB_Portlet, ISBControlDataSet
	{
		#region Variables
		/// <summary>
		/// The target element cast to uChartControl. Every binding in ThisApplyBindings, and all
		/// sample and live charting, goes through this reference or through its PolarXSettings and
		/// PolarYSettings.
		/// </summary>
		public uChartControl cChart = null;	
		/// <summary>
		/// Backing store for every property in the Properties region. Each setter writes one field
		/// here and then raises NotifyPropertyChanged with the property's name.
		/// </summary>
		private struct Variables
		{
			/// <summary>
			/// Chart-level appearance, followed by plot area, palette and diagram shape settings,
			/// all bound onto uChartControl's own dependency properties.
			/// </summary>
			public ChartAnimationMode ChartAnimation;
			public Brush ChartBackground;
			public Brush ChartBorderBrush;
			public Thickness ChartBorderThickness;
			public Thickness ChartPadding;

			public Brush PlotAreaBorder;
			public Brush PlotAreaBackground;
			public ChartHelper.ChartPalette ChartPalette;

			public CircularDiagramShapeStyle DiagramShapeStyle;
			public double DiagramStartAngle;

			/// <summary>
			/// Series state. It starts as whatever the chart holds at construction, so the type
			/// comparison in the PropertyChanged handler begins from the chart's actual default
			/// series.
			/// </summary>
			public Type DefaultSeriesType;
			public SeriesSettings DefaultSeriesSettings;
			public Collection<SeriesSettings> SeriesSettingsCollection;

			/// <summary>
			/// Polar X axis settings. Unlike Y, X has no line visibility, brush or tickmark fields;
			/// only its label, grid lines and interlacing are configurable.
			/// </summary>
			public bool AxisXLabelVisible;
			public Brush AxisXLabelForeground;
			public FontSet AxisXLabelFontSet;

			public bool AxisXGridLinesVisible;
			public Brush AxisXGridLinesBrush;

			public bool AxisXGridLinesMinorVisible;
			public Brush AxisXGridLinesMinorBrush;

			public bool AxisXInterlaced;
			public Brush AxisXInterlacedBrush;

			/// <summary>
			/// Polar Y axis settings. These add axis line visibility, line brush and tickmarks,
			/// which are bound through CircularAxisY2D properties rather than AxisBase.
			/// </summary>
			public bool AxisYVisible;
			public Brush AxisYBrush;

			public bool AxisYTickmarksVisible;
			public bool AxisYTickmarksMinorVisible;

			public bool AxisYLabelVisible;
			public Brush AxisYLabelForeground;
			public FontSet AxisYLabelFontSet;

			public bool AxisYGridLinesVisible;
			public Brush AxisYGridLinesBrush;

			public bool AxisYGridLinesMinorVisible;
			public Brush AxisYGridLinesMinorBrush;

			public bool AxisYInterlaced;
			public Brush AxisYInterlacedBrush;

			/// <summary>
			/// Legend placement and look, bound one to one onto the chart's Legend* dependency
			/// properties.
			/// </summary>
			public Visibility LegendVisibility;
			public HorizontalPosition LegendHorizontalPosition;
			public VerticalPosition LegendVerticalPosition;
			public System.Windows.Controls.Orientation LegendOrientation;

			public Brush LegendForeground;
			public Brush LegendBackground;

			public Brush LegendBorderBrush;
			public Thickness LegendBorderThickness;

			public bool LegendUseCheckBoxes;
			public Thickness LegendPadding;
			public Thickness LegendIndentFromDiagram;

			/// <summary>
			/// Builds the default state for a new element. The cChart argument must be non-null
			/// because it is used on the very first line. That means the targetElement given to
			/// SB_PolarChart must be a uChartControl.
			/// </summary>
			public Variables(uChartControl cChart)
            {
                // Applied before the polar axis label settings and the series state are read from
                // the chart below.
                cChart.ApplyTemplate();

				// OnLoad is only the stored default. ActSampleCharting still turns animation off
				// whenever it draws design-time samples.
				ChartAnimation = ChartAnimationMode.OnLoad;
				ChartBackground = null;
				ChartBorderBrush = null;
				ChartBorderThickness = new Thickness(0);
				ChartPadding = new Thickness(10);

				PlotAreaBorder = null;
				PlotAreaBackground = null;
				// Starting palette. It reaches the chart through the binding in ThisApplyBindings
				// and, after later edits, through SetChartPalette in the PropertyChanged handler.
				ChartPalette = ChartHelper.ChartPalette.Office;

				DiagramShapeStyle = CircularDiagramShapeStyle.Circle;
				DiagramStartAngle = 0;

				DefaultSeriesType = cChart.DefaultSeriesType;
				DefaultSeriesSettings = cChart.DefaultSeriesSettings;
				SeriesSettingsCollection = cChart.SeriesSettingsCollection;

				AxisXLabelVisible = true;
				// Every default brush is a new SolidColorBrush, so two chart elements never share
				// a brush object.
				AxisXLabelForeground = new SolidColorBrush(Colors.Gray);
				AxisXLabelFontSet = new FontSet();
				// The FontSet starts from the font the X axis label already has, so the grid first
				// shows the label's current font, not a fixed one.
				AxisXLabelFontSet.SetFont(cChart.PolarXSettings.Label);

				AxisXGridLinesVisible = false;
				// Grid line and interlace colors are parsed from hex strings by ColorConverter. A
				// malformed string would throw here, during construction of the element.
				AxisXGridLinesBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#3F2D4F85"));

				AxisXGridLinesMinorVisible = false;
				AxisXGridLinesMinorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#192D4F85"));

				AxisXInterlaced = false;
				AxisXInterlacedBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#112D4F85"));

				AxisYVisible = true;
				AxisYBrush = new SolidColorBrush(Colors.Gray);

				AxisYTickmarksVisible = true;
				AxisYTickmarksMinorVisible = true;

				AxisYLabelVisible = true;
				AxisYLabelForeground = new SolidColorBrush(Colors.Gray);
				AxisYLabelFontSet = new FontSet();
				AxisYLabelFontSet.SetFont(cChart.PolarYSettings.Label);

				// Y axis grid lines and interlacing default to on, while the matching X axis
				// options default to off.
				AxisYGridLinesVisible = true;
				AxisYGridLinesBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FF2D4F85"));

				AxisYGridLinesMinorVisible = false;
				AxisYGridLinesMinorBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#192D4F85"));

				AxisYInterlaced = true;
				AxisYInterlacedBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#112D4F85"));

				LegendVisibility = Visibility.Visible;
				LegendHorizontalPosition = HorizontalPosition.Center;
				LegendVerticalPosition = VerticalPosition.BottomOutside;
				LegendOrientation = System.Windows.Controls.Orientation.Horizontal;

				LegendForeground = new SolidColorBrush(Colors.Gray);
				LegendBackground = null;

				LegendBorderBrush = null;
				LegendBorderThickness = new Thickness(0);

				LegendUseCheckBoxes = false;
				LegendPadding = new Thickness(0);
				LegendIndentFromDiagram = new Thickness(5);
			}
		}
		/// <summary>
		/// Kept as a field rather than a property, so assignments such as variables.ChartBackground
		/// = value change the stored struct in place instead of a temporary copy.
		/// </summary>
		private Variables variables;
		#endregion
		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
        public SB_PolarChart(SBBaseControl baseControl,
									FrameworkElement targetElement,
									SBPortlet cSBPortlet)
			: base(baseControl, targetElement, cSBPortlet)
		{
			// An `as` cast yields null for any other element type. The Variables constructor on
			// the next line then dereferences it, so only uChartControl targets are supported.
			cChart = targetElement as uChartControl;
			// The struct must exist before ThisApplyBindings runs, because the bindings read these
			// properties and pass the FontSet objects held here.
			variables = new Variables(cChart);

			// Only this class's bindings are applied here. The ApplyBindings override runs
			// base.ApplyBindings first and then repeats these same bindings.
			ThisApplyBindings();

			base.ToolName = "Polar Chart";
			// Subscribed after the defaults and bindings are in place. The initial values were
			// written straight into the struct, so they raise no notifications for this handler.
			this.PropertyChanged += new PropertyChangedEventHandler(SB_PolarChart_PropertyChanged);

			this.PortletVisible = true;

			this.ElementDataType = DataManager.DATA_TYPE.Chart;
		}
		#endregion
		#region Methods, Override Functions
		/// <summary>
		/// Over Riding ApplyBindings functions
		/// </summary>
		public override void ApplyBindings()
		{
			// Base bindings are set first, then the chart-specific ones on top, matching the
			// constructor's order where the base constructor runs before ThisApplyBindings.
			base.ApplyBindings();
			ThisApplyBindings();
		}
		/// <summary>
		/// Apply Bindings between the chart control and this element's properties
		/// </summary>
		private void ThisApplyBindings()
		{
			// Each call ties a dependency property on the chart to a property of this element
			// named by a string path. Renaming a property in the Properties region without
			// changing its path here silently breaks that binding.
			DsnBinding.SetBinding(cChart, uChartControl.ChartAnimationProperty,
									this, "ChartAnimation");
			DsnBinding.SetBinding(cChart, uChartControl.BackgroundProperty,
									this, "ChartBackground");
			DsnBinding.SetBinding(cChart, uChartControl.BorderBrushProperty,
									this, "ChartBorderBrush");
			DsnBinding.SetBinding(cChart, uChartControl.BorderThicknessProperty,
								this, "ChartBorderThickness");
			DsnBinding.SetBinding(cChart, uChartControl.PaddingProperty,
								this, "ChartPadding");
			DsnBinding.SetBinding(cChart, uChartControl.PlotAreaBorderProperty,
								this, "PlotAreaBorder");
			DsnBinding.SetBinding(cChart, uChartControl.PlotAreaBackgroundProperty,
								this, "PlotAreaBackground");
			DsnBinding.SetBinding(cChart, uChartControl.ChartPaletteProperty,
								this, "ChartPalette");
			DsnBinding.SetBinding(cChart, uChartControl.DiagramShapeStyleProperty,
								this, "DiagramShapeStyle");
			DsnBinding.SetBinding(cChart, uChartControl.DiagramStartAngleProperty,
								this, "DiagramStartAngle");
			DsnBinding.SetBinding(cChart, uChartControl.DefaultSeriesTypeProperty,
								this, "DefaultSeriesType");
			DsnBinding.SetBinding(cChart, uChartControl.DefaultSeriesSettingsProperty,
								this, "DefaultSeriesSettings");
			DsnBinding.SetBinding(cChart, uChartControl.SeriesSettingsCollectionProperty,
								this, "SeriesSettingsCollection");
			// The X axis label is reached through PolarXSettings.Label, so these bindings depend
			// on the Label object that exists at this moment.
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, ChartTextElement.VisibleProperty,
								this, "AxisXLabelVisible");
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, Control.ForegroundProperty,
								this, "AxisXLabelForeground");
			// The font bindings take the FontSet object itself as their source instead of a path
			// on this element. They therefore follow the instance held when this method runs.
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, Control.FontFamilyProperty,
								AxisXLabelFontSet, FontSet.FontFamilyProperty);
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, Control.FontSizeProperty,
								AxisXLabelFontSet, FontSet.FontSizeProperty);
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, Control.FontStretchProperty,
								AxisXLabelFontSet, FontSet.FontStretchProperty);
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, Control.FontStyleProperty,
								AxisXLabelFontSet, FontSet.FontStyleProperty);
			DsnBinding.SetBinding(cChart.PolarXSettings.Label, Control.FontWeightProperty,
								AxisXLabelFontSet, FontSet.FontWeightProperty);
			// Grid line and interlace options sit on the axis settings object itself, through
			// AxisBase properties shared by both polar axes.
			DsnBinding.SetBinding(cChart.PolarXSettings, AxisBase.GridLinesVisibleProperty,
								this, "AxisXGridLinesVisible");
			DsnBinding.SetBinding(cChart.PolarXSettings, AxisBase.GridLinesBrushProperty,
								this, "AxisXGridLinesBrush");
			DsnBinding.SetBinding(cChart.PolarXSettings, AxisBase.GridLinesMinorVisibleProperty,
								this, "AxisXGridLinesMinorVisible");
			DsnBinding.SetBinding(cChart.PolarXSettings, AxisBase.GridLinesMinorBrushProperty,
								this, "AxisXGridLinesMinorBrush");
			DsnBinding.SetBinding(cChart.PolarXSettings, AxisBase.InterlacedProperty,
								this, "AxisXInterlaced");
			DsnBinding.SetBinding(cChart.PolarXSettings, AxisBase.InterlacedBrushProperty,
								this, "AxisXInterlacedBrush");
			// Axis line visibility, brush and tickmarks exist only for the Y axis and use
			// CircularAxisY2D properties.
			DsnBinding.SetBinding(cChart.PolarYSettings, CircularAxisY2D.VisibleProperty,
								this, "AxisYVisible");
			DsnBinding.SetBinding(cChart.PolarYSettings, CircularAxisY2D.BrushProperty,
								this, "AxisYBrush");
			DsnBinding.SetBinding(cChart.PolarYSettings, CircularAxisY2D.TickmarksVisibleProperty,
								this, "AxisYTickmarksVisible");
			DsnBinding.SetBinding(cChart.PolarYSettings, CircularAxisY2D.TickmarksMinorVisibleProperty,
								this, "AxisYTickmarksMinorVisible");
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, ChartTextElement.VisibleProperty,
								this, "AxisYLabelVisible");
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, Control.ForegroundProperty,
								this, "AxisYLabelForeground");
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, Control.FontFamilyProperty,
								AxisYLabelFontSet, FontSet.FontFamilyProperty);
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, Control.FontSizeProperty,
								AxisYLabelFontSet, FontSet.FontSizeProperty);
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, Control.FontStretchProperty,
								AxisYLabelFontSet, FontSet.FontStretchProperty);
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, Control.FontStyleProperty,
								AxisYLabelFontSet, FontSet.FontStyleProperty);
			DsnBinding.SetBinding(cChart.PolarYSettings.Label, Control.FontWeightProperty,
								AxisYLabelFontSet, FontSet.FontWeightProperty);
			// The Y axis reuses the same AxisBase grid line and interlace properties as the X
			// axis, bound to the AxisY* properties instead.
			DsnBinding.SetBinding(cChart.PolarYSettings, AxisBase.GridLinesVisibleProperty,
								this, "AxisYGridLinesVisible");
			DsnBinding.SetBinding(cChart.PolarYSettings, AxisBase.GridLinesBrushProperty,
								this, "AxisYGridLinesBrush");
			DsnBinding.SetBinding(cChart.PolarYSettings, AxisBase.GridLinesMinorVisibleProperty,
								this, "AxisYGridLinesMinorVisible");
			DsnBinding.SetBinding(cChart.PolarYSettings, AxisBase.GridLinesMinorBrushProperty,
								this, "AxisYGridLinesMinorBrush");
			DsnBinding.SetBinding(cChart.PolarYSettings, AxisBase.InterlacedProperty,
								this, "AxisYInterlaced");
			DsnBinding.SetBinding(cChart.PolarYSettings, AxisBase.InterlacedBrushProperty,
								this, "AxisYInterlacedBrush");
			// Legend settings bind directly onto uChartControl's own Legend* properties, not onto
			// a legend object.
			DsnBinding.SetBinding(cChart, uChartControl.LegendVisibilityProperty,
								this, "LegendVisibility");
			DsnBinding.SetBinding(cChart, uChartControl.LegendHorizontalPositionProperty,
								this, "LegendHorizontalPosition");
			DsnBinding.SetBinding(cChart, uChartControl.LegendVerticalPositionProperty,
								this, "LegendVerticalPosition");
			DsnBinding.SetBinding(cChart, uChartControl.LegendOrientationProperty,
								this, "LegendOrientation");
			DsnBinding.SetBinding(cChart, uChartControl.LegendForegroundProperty,
								this, "LegendForeground");
			DsnBinding.SetBinding(cChart, uChartControl.LegendBackgroundProperty,
								this, "LegendBackground");
			DsnBinding.SetBinding(cChart, uChartControl.LegendBorderBrushProperty,
								this, "LegendBorderBrush");
			DsnBinding.SetBinding(cChart, uChartControl.LegendBorderThicknessProperty,
								this, "LegendBorderThickness");
			DsnBinding.SetBinding(cChart, uChartControl.LegendUseCheckBoxesProperty,
								this, "LegendUseCheckBoxes");
			DsnBinding.SetBinding(cChart, uChartControl.LegendPaddingProperty,
								this, "LegendPadding");
			DsnBinding.SetBinding(cChart, uChartControl.LegendIndentFromDiagramProperty,
								this, "LegendIndentFromDiagram");
		}
		/// <summary>
		/// Chart Event Handler Property Value Changed
		/// </summary>
		void SB_PolarChart_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Dispatches on the changed property's name. Names not listed here, including most
			// appearance settings, need no extra work because their bindings already carry the
			// change.
			if (e.PropertyName.Equals("Mode"))
			{
				// Only entering Design mode draws sample data. Leaving Design does nothing here,
				// and the chart keeps the sample table until UpdateData supplies real data.
				if (this.Mode == DsnElementMode.Design)
				{
					ActSampleCharting();
				}
			}
			else if (e.PropertyName.Equals("DefaultSeriesType"))
			{
				// Settings are replaced only when a non-null type differs from the type already
				// held. Reassigning the same type keeps any edited settings, and a null type
				// leaves them untouched.
				if (null != this.DefaultSeriesType &&
					!this.DefaultSeriesType.Equals(this.DefaultSeriesSettings.SeriesType))
				{
					// Assigning through the property raises "DefaultSeriesSettings", which
					// re-enters this handler and redraws the sample chart if it is in Design mode
					// and loaded.
					this.DefaultSeriesSettings = SeriesSettings.GetDefaultSeriesSettings(this.DefaultSeriesType);
				}
			}
			else if (e.PropertyName.Equals("DefaultSeriesSettings"))
			{
				// Redraws only in Design mode and only once the chart is loaded. Edits made
				// earlier are stored but not drawn until the next Mode change to Design.
				if (this.Mode == DsnElementMode.Design
					&& this.cChart.IsLoaded == true)
				{
					ActSampleCharting();
				}
			}
			else if (e.PropertyName.Equals("SeriesSettingsCollection"))
			{
				if (this.Mode == DsnElementMode.Design
					&& this.cChart.IsLoaded == true)
				{
					ActSampleCharting();
				}
			}
			else if (e.PropertyName.Equals("ChartPalette"))
			{
				// The palette is also pushed by calling SetChartPalette, in addition to the
				// ChartPaletteProperty binding.
				cChart.SetChartPalette(this.ChartPalette);
			}
		}
		/// <summary>
		/// Draws the chart with random sample data
		/// </summary>
		private void ActSampleCharting()
		{
			cChart.isDesign = true;	// Design 모드 설정
			cChart.SetAnimationEnable(false);	// 디자인 모드에서는 Animation을 보여주지 않도록 한다.

			// Sample table: one string category column and three integer series columns. The name
			// of the category column is passed to ActCharting below.
			DataTable dt = new DataTable();
			dt.Columns.Add("Category", typeof(string));
			dt.Columns.Add("Series 1", typeof(Int32));
			dt.Columns.Add("Series 2", typeof(Int32));
			dt.Columns.Add("Series 3", typeof(Int32));

			Random rnd = new Random();
			DateTime now = DateTime.Now;
			// Builds five rows. The category is the current clock time plus 0, 5, 10, 15 and 20
			// minutes in HH:mm format; for example, a start at 09:58 gives 09:58, 10:03, 10:08,
			// 10:13 and 10:18.
			for (int i = 0; i < 5; i++)
			{
				DataRow newDr = dt.NewRow();
				newDr[0] = now.AddMinutes(i * 5).ToString("HH:mm");
				// Random.Next(0, 100) excludes its upper bound, so each sample value lies between
				// 0 and 99.
				newDr[1] = rnd.Next(0, 100);
				newDr[2] = rnd.Next(0, 100);
				newDr[3] = rnd.Next(0, 100);

				dt.Rows.Add(newDr);
			}

			// The sample table replaces whatever table the chart held before it is charted by
			// category.
			cChart.DataTable = dt;
			cChart.ActCharting("Category");
		}
		/// <summary>
		/// Over Riding UpdateData Functions for uChartControl
		/// </summary>
		public override void UpdateData()
		{
			// Base data handling runs before the chart is bound or refreshed.
			base.UpdateData();

			// Whether DataTable is already bound works as a first-run flag. The first call creates
			// the binding and charts by the base column, and every later call only asks the chart
			// to refresh.
			if (!BindingOperations.IsDataBound(cChart, uChartControl.DataTableProperty))
			{
				// A one-way binding to the DataTable property of ElementWorkerData, so new worker
				// tables flow into the chart but the chart never writes back.
				cChart.SetBinding(
					uChartControl.DataTableProperty,
					new System.Windows.Data.Binding("DataTable") { Mode = BindingMode.OneWay, Source = this.ElementWorkerData });
				// The category column comes from Data.BaseColumn here, whereas design-time samples
				// use the fixed "Category" column.
				cChart.ActCharting(Data.BaseColumn);
			}
			else
				cChart.UpdateData();
		}
		#endregion
		#region Properties
		/// <summary>
		/// Overridden only to attach the polar chart style editor and make the property browsable.
		/// Reading and writing go straight through to the base.
		/// </summary>
		[PropertyEditor(typeof(Class.PropertyEditors.ElementStyle.SBPolarChart))]
		[Browsable(true)]
		public override string StyleName
		{
			get { return base.StyleName; }
			set { base.StyleName = value; }
		}
		/// <summary>
		/// The grid offers the polar series types as choices. A change here can replace
		/// DefaultSeriesSettings through the PropertyChanged handler.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(201),
		PropertyEditor(typeof(PropertyEditorIpList)),
		ItemsSouce(ItemsSouceAttribute.emKey.SeriesTypesPolar),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesType")]
		public Type DefaultSeriesType
		{
			get { return variables.DefaultSeriesType; }
			set 
			{ 
				variables.DefaultSeriesType = value;
				// Raising this notification is what triggers the type comparison and possible
				// settings reset in SB_PolarChart_PropertyChanged.
				NotifyPropertyChanged("DefaultSeriesType");
			}
		}
		/// <summary>
		/// Shown as an expandable object so its members can be edited in place. Replacing it in
		/// design mode with a loaded chart redraws the sample chart.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyEditor(typeof(ProperiesSettings)),
		PropertyOrder(202)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesSettings")]
		public SeriesSettings DefaultSeriesSettings
		{
			get { return variables.DefaultSeriesSettings; }
			set 
			{ 
				variables.DefaultSeriesSettings = value;
				NotifyPropertyChanged("DefaultSeriesSettings");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(203), 
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBackground")]
		public Brush ChartBackground
		{
			get { return variables.ChartBackground; }
			set
			{
				variables.ChartBackground = value;
				NotifyPropertyChanged("ChartBackground");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(204), 
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderBrush")]
		public Brush ChartBorderBrush
		{
			get { return variables.ChartBorderBrush; }
			set
			{
				variables.ChartBorderBrush = value;
				NotifyPropertyChanged("ChartBorderBrush");
			}
		}
		/// <summary>
		/// Each thickness side is validated to stay between 0 and 4095; the same limits apply to
		/// ChartPadding, LegendBorderThickness and LegendPadding.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(205), 
		Validation("MinValue=0;MaxValue=4095"),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderThickness")]
		public Thickness ChartBorderThickness
		{
			get { return variables.ChartBorderThickness; }
			set
			{
				variables.ChartBorderThickness = value;
				NotifyPropertyChanged("ChartBorderThickness");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(206), 
		Validation("MinValue=0;MaxValue=4095"),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPadding")]
		public Thickness ChartPadding
		{
			get { return variables.ChartPadding; }
			set
			{
				variables.ChartPadding = value;
				NotifyPropertyChanged("ChartPadding");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(207), 
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBorder")]
		public Brush PlotAreaBorder
		{
			get { return variables.PlotAreaBorder; }
			set
			{
				variables.PlotAreaBorder = value;
				NotifyPropertyChanged("PlotAreaBorder");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(208), 
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBackground")]
		public Brush PlotAreaBackground
		{
			get { return variables.PlotAreaBackground; }
			set
			{
				variables.PlotAreaBackground = value;
				NotifyPropertyChanged("PlotAreaBackground");
			}
		}
		/// <summary>
		/// Besides the binding, a change here is applied to the chart by SetChartPalette in the
		/// PropertyChanged handler.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(209), 
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPalette")]
		public ChartHelper.ChartPalette ChartPalette
		{
			get { return variables.ChartPalette; }
			set
			{
				variables.ChartPalette = value;
				NotifyPropertyChanged("ChartPalette");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(210), 
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramShapeStyle")]
		public CircularDiagramShapeStyle DiagramShapeStyle
		{
			get { return variables.DiagramShapeStyle; }
			set
			{
				variables.DiagramShapeStyle = value;
				NotifyPropertyChanged("DiagramShapeStyle");
			}
		}
		/// <summary>
		/// The slider editor covers -360 through 360, so both full turns in either direction can be
		/// entered.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(211),
		NumberRange(-360, 360, 1),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramStartAngle"),
		PropertyEditor(typeof(com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors.SliderEditor))]
		public double DiagramStartAngle
		{
			get { return variables.DiagramStartAngle; }
			set
			{
				variables.DiagramStartAngle = value;
				NotifyPropertyChanged("DiagramStartAngle");
			}
		}
		/// <summary>
		/// Stored and bound like any other setting, but design-time drawing disables animation
		/// regardless of this value.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings"),
		PropertyOrder(212),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartAnimation")]
		public ChartAnimationMode ChartAnimation
		{
			get { return variables.ChartAnimation; }
			set
			{
				variables.ChartAnimation = value;
				NotifyPropertyChanged("ChartAnimation");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(310),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelVisible")]
		public bool AxisXLabelVisible
		{
			get { return variables.AxisXLabelVisible; }
			set
			{
				variables.AxisXLabelVisible = value;
				NotifyPropertyChanged("AxisXLabelVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(311),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelForeground")]
		public Brush AxisXLabelForeground
		{
			get { return variables.AxisXLabelForeground; }
			set
			{
				variables.AxisXLabelForeground = value;
				NotifyPropertyChanged("AxisXLabelForeground");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(312),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontFamily")]
		public FontSet AxisXLabelFontSet
		{
			get { return variables.AxisXLabelFontSet; }
			// Replacing the FontSet changes what this property returns. The font bindings made in
			// ThisApplyBindings still use the FontSet that was held when they were created.
			set { variables.AxisXLabelFontSet = value; NotifyPropertyChanged("AxisXLabelFontSet"); }
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(314),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesVisible")]
		public bool AxisXGridLinesVisible
		{
			get { return variables.AxisXGridLinesVisible; }
			set
			{
				variables.AxisXGridLinesVisible = value;
				NotifyPropertyChanged("AxisXGridLinesVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(315),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesBrush")]
		public Brush AxisXGridLinesBrush
		{
			get { return variables.AxisXGridLinesBrush; }
			set
			{
				variables.AxisXGridLinesBrush = value;
				NotifyPropertyChanged("AxisXGridLinesBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(316),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorVisible")]
		public bool AxisXGridLinesMinorVisible
		{
			get { return variables.AxisXGridLinesMinorVisible; }
			set
			{
				variables.AxisXGridLinesMinorVisible = value;
				NotifyPropertyChanged("AxisXGridLinesMinorVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(317),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorBrush")]
		public Brush AxisXGridLinesMinorBrush
		{
			get { return variables.AxisXGridLinesMinorBrush; }
			set
			{
				variables.AxisXGridLinesMinorBrush = value;
				NotifyPropertyChanged("AxisXGridLinesMinorBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(318),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedVisible")]
		public bool AxisXInterlaced
		{
			get { return variables.AxisXInterlaced; }
			set
			{
				variables.AxisXInterlaced = value;
				NotifyPropertyChanged("AxisXInterlaced");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisX"),
		PropertyOrder(319),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedBrush")]
		public Brush AxisXInterlacedBrush
		{
			get { return variables.AxisXInterlacedBrush; }
			set
			{
				variables.AxisXInterlacedBrush = value;
				NotifyPropertyChanged("AxisXInterlacedBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(340),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelVisible")]
		public bool AxisYLabelVisible
		{
			get { return variables.AxisYLabelVisible; }
			set
			{
				variables.AxisYLabelVisible = value;
				NotifyPropertyChanged("AxisYLabelVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(341),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelForeground")]
		public Brush AxisYLabelForeground
		{
			get { return variables.AxisYLabelForeground; }
			set
			{
				variables.AxisYLabelForeground = value;
				NotifyPropertyChanged("AxisYLabelForeground");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(342),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontFamily")]
		public FontSet AxisYLabelFontSet
		{
			get { return variables.AxisYLabelFontSet; }
			// Same as the X axis font set: a replacement FontSet is not the source of the existing
			// Y label font bindings.
			set { variables.AxisYLabelFontSet = value; NotifyPropertyChanged("AxisYLabelFontSet"); }
		}
		/// <summary>
		/// PropertyOrder 331 places this ahead of the Y label properties, which start at 340, even
		/// though it comes later in the file.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(331),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYVisible")]
		public bool AxisYVisible
		{
			get { return variables.AxisYVisible; }
			set
			{
				variables.AxisYVisible = value;
				NotifyPropertyChanged("AxisYVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(333),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYBrush")]
		public Brush AxisYBrush
		{
			get { return variables.AxisYBrush; }
			set
			{
				variables.AxisYBrush = value;
				NotifyPropertyChanged("AxisYBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(334),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksVisible")]
		public bool AxisYTickmarksVisible
		{
			get { return variables.AxisYTickmarksVisible; }
			set
			{
				variables.AxisYTickmarksVisible = value;
				NotifyPropertyChanged("AxisYTickmarksVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(335),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksMinorVisible")]
		public bool AxisYTickmarksMinorVisible
		{
			get { return variables.AxisYTickmarksMinorVisible; }
			set
			{
				variables.AxisYTickmarksMinorVisible = value;
				NotifyPropertyChanged("AxisYTickmarksMinorVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(344),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesVisible")]
		public bool AxisYGridLinesVisible
		{
			get { return variables.AxisYGridLinesVisible; }
			set
			{
				variables.AxisYGridLinesVisible = value;
				NotifyPropertyChanged("AxisYGridLinesVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(345),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesBrush")]
		public Brush AxisYGridLinesBrush
		{
			get { return variables.AxisYGridLinesBrush; }
			set
			{
				variables.AxisYGridLinesBrush = value;
				NotifyPropertyChanged("AxisYGridLinesBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(346),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorVisible")]
		public bool AxisYGridLinesMinorVisible
		{
			get { return variables.AxisYGridLinesMinorVisible; }
			set
			{
				variables.AxisYGridLinesMinorVisible = value;
				NotifyPropertyChanged("AxisYGridLinesMinorVisible");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(347),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorBrush")]
		public Brush AxisYGridLinesMinorBrush
		{
			get { return variables.AxisYGridLinesMinorBrush; }
			set
			{
				variables.AxisYGridLinesMinorBrush = value;
				NotifyPropertyChanged("AxisYGridLinesMinorBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(348),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedVisible")]
		public bool AxisYInterlaced
		{
			get { return variables.AxisYInterlaced; }
			set
			{
				variables.AxisYInterlaced = value;
				NotifyPropertyChanged("AxisYInterlaced");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_AxisY"),
		PropertyOrder(349),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedBrush")]
		public Brush AxisYInterlacedBrush
		{
			get { return variables.AxisYInterlacedBrush; }
			set
			{
				variables.AxisYInterlacedBrush = value;
				NotifyPropertyChanged("AxisYInterlacedBrush");
			}
		}
		/// <summary>
		/// Edited with the collection editor, and its items are generated from the polar series
		/// types.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings_Series"),
		PropertyOrder(403),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesSettingsCollection"),
		Generator(GeneratorAttribute.emKey.SeriesTypes),
		PropertyEditor(typeof(CollectionSettings)),
		ItemsSouce(ItemsSouceAttribute.emKey.SeriesTypesPolar)]
		public Collection<SeriesSettings> SeriesSettingsCollection
		{
			get
			{
				if (this.Mode == DsnElementMode.Design
					&& cChart.Diagram != null
					&& variables.SeriesSettingsCollection.Count < 1)
				{
					// One clone of DefaultSeriesSettings is made per series already on the
					// diagram. For example, a diagram with 3 series and an empty stored collection
					// returns 3 clones.
					Collection<SeriesSettings> result = new Collection<SeriesSettings>();
					for (int i = 0; i < cChart.Diagram.Series.Count; i++)
					{
						// The clone is typed dynamic, so result.Add succeeds only if CloneParse
						// returns a SeriesSettings at run time. The generated collection is never
						// stored, so each read builds a new one until a collection is assigned.
						dynamic ss = UIHelper.CloneParse(this.DefaultSeriesSettings);
						result.Add(ss);
					}
					return result;
				}
				else
				{
					return variables.SeriesSettingsCollection;
				}
			}
			set
			{
				// Once a non-empty collection is stored, the getter returns it instead of
				// generating clones. Setting it in design mode with a loaded chart redraws the
				// samples.
				variables.SeriesSettingsCollection = value;
				NotifyPropertyChanged("SeriesSettingsCollection");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(601),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVisibility")]
		public Visibility LegendVisibility
		{
			get { return variables.LegendVisibility; }
			set
			{
				variables.LegendVisibility = value;
				NotifyPropertyChanged("LegendVisibility");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(602),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendHorizontalPosition")]
		public HorizontalPosition LegendHorizontalPosition
		{
			get { return variables.LegendHorizontalPosition; }
			set
			{
				variables.LegendHorizontalPosition = value;
				NotifyPropertyChanged("LegendHorizontalPosition");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(603),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVerticalPosition")]
		public VerticalPosition LegendVerticalPosition
		{
			get { return variables.LegendVerticalPosition; }
			set
			{
				variables.LegendVerticalPosition = value;
				NotifyPropertyChanged("LegendVerticalPosition");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(604),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendOrientation")]
		public System.Windows.Controls.Orientation LegendOrientation
		{
			get { return variables.LegendOrientation; }
			set
			{
				variables.LegendOrientation = value;
				NotifyPropertyChanged("LegendOrientation");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(606),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendForeground")]
		public Brush LegendForeground
		{
			get { return variables.LegendForeground; }
			set
			{
				variables.LegendForeground = value;
				NotifyPropertyChanged("LegendForeground");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(607),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBackground")]
		public Brush LegendBackground
		{
			get { return variables.LegendBackground; }
			set
			{
				variables.LegendBackground = value;
				NotifyPropertyChanged("LegendBackground");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(608),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderBrush")]
		public Brush LegendBorderBrush
		{
			get { return variables.LegendBorderBrush; }
			set
			{
				variables.LegendBorderBrush = value;
				NotifyPropertyChanged("LegendBorderBrush");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(609),
		Validation("MinValue=0;MaxValue=4095"),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderThickness")]
		public Thickness LegendBorderThickness
		{
			get { return variables.LegendBorderThickness; }
			set
			{
				variables.LegendBorderThickness = value;
				NotifyPropertyChanged("LegendBorderThickness");
			}
		}
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(611),
		Validation("MinValue=0;MaxValue=4095"),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendPadding")]
		public Thickness LegendPadding
		{
			get { return variables.LegendPadding; }
			set
			{
				variables.LegendPadding = value;
				NotifyPropertyChanged("LegendPadding");
			}
		}
		/// <summary>
		/// Unlike the other thickness settings, this one allows negative values, from -1080 to
		/// 1080, so the legend can also be drawn closer to the diagram.
		/// </summary>
		[CategoryLoc("Manager_Property_Element_Title_Settings_Legend"),
		PropertyOrder(612),
		Validation("MinValue=-1080;MaxValue=1080"),
		DescriptionLoc("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendIndentFromDiagram")]
		public Thickness LegendIndentFromDiagram
		{
			get { return variables.LegendIndentFromDiagram; }
			set
			{
				variables.LegendIndentFromDiagram = value;
				NotifyPropertyChanged("LegendIndentFromDiagram");
			}
		}
		#endregion
		
		#region Load Visual Data Property
		/// <summary>
		/// Builds the visual for this element's data property from a shared application template.
		/// Each call creates a new visual.
		/// </summary>
		public System.Windows.Media.Visual LoadVisualDataProperty()
		{
			// The "VisualProperty_HasPivot" resource must exist in the application resources as a
			// DataTemplate. Otherwise dt is null and LoadContent throws.
			DataTemplate dt = Application.Current.Resources["VisualProperty_HasPivot"] as DataTemplate;

			return dt.LoadContent() as System.Windows.Media.Visual;
		}
		#endregion
	}
}
