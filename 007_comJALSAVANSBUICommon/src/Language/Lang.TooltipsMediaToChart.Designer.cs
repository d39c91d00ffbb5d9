namespace com.JALSAVAN.SB.UI.Common.Language {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Lang {
        
        public static string Manager_Property_Element_Tooltip_Settings_MediaElement_Password {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_MediaElement_Password", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Node_Image {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Node_Image", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Node_ImageLayout {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Node_ImageLayout", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Node_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Node_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_AreaBdrColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_AreaBdrColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_AreaBdrThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_AreaBdrThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_AreaBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_AreaBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LabelsPosition {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LabelsPosition", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LeaderLineVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LeaderLineVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendHAlign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendHAlign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendMargin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendMargin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendPanel {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendPanel", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendVAlign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendVAlign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_LegendVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_LegendVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_RadiusFactor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_RadiusFactor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_SliceColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_SliceColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_SliceOpacity {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_SliceOpacity", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PieChart_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PieChart_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBdrColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBdrColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBdrThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBdrThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AreaBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisCategoryGap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisCategoryGap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisExtentX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisExtentX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisExtentY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisExtentY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisIntervalX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisIntervalX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisIntervalY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisIntervalY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisLabelAngleX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisLabelAngleX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisLabelAngleY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisLabelAngleY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMaxX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMaxX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMaxY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMaxY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMinX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMinX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMinY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisMinY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXInverted {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXInverted", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXLabelVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXLabelVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXMajorStrokeThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisXMajorStrokeThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYInverted {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYInverted", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYLabelVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYLabelVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYMajorStrokeThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_AxisYMajorStrokeThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_CrosshairVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_CrosshairVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendHAlign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendHAlign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendMargin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendMargin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendOrientation {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendOrientation", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendPanel {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendPanel", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVAlign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVAlign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_LegendVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesMarkerType {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesMarkerType", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesOpacity {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesOpacity", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_SeriesThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_PlotChart_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_PlotChart_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelExtent {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelExtent", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelInterval {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelInterval", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelOrient {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelOrient", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_LabelVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleExtEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleExtEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleExtStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleExtStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_NeedleVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtInEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtInEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtInStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtInStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtOut {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeExtOut", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeFill {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeFill", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_RangeVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleAglEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleAglEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleAglStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleAglStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_ScaleStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_TickExtEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickExtEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_TickExtStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickExtStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_TickInterval {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickInterval", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_RadialGauge_TickVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_RadialGauge_TickVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_FillColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_FillColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_RadisuX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_RadisuX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_RadisuY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_RadisuY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_Stretch {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_Stretch", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_StrokeColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_StrokeColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_StrokeLineJoin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_StrokeLineJoin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_StrokeThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_StrokeThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Rectangle_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Rectangle_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_AnchorPoint {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_AnchorPoint", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_ArcThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_ArcThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_ArcThicknessUnit {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_ArcThicknessUnit", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_ArrowBodySize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_ArrowBodySize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_ArrowheadAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_ArrowheadAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_ArrowOrientation {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_ArrowOrientation", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_CalloutStyle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_CalloutStyle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_EndAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_EndAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_FillColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_FillColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_InnerRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_InnerRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_PointCount {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_PointCount", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StartAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StartAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_Stretch {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_Stretch", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StrokeColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StrokeColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StrokeEndLineCap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StrokeEndLineCap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StrokeLineJoin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StrokeLineJoin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StrokeStartLineCap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StrokeStartLineCap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StrokeThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StrokeThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ticker_Content {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ticker_Content", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ticker_DataColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ticker_DataColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ticker_Direction {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ticker_Direction", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ticker_Seconds {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ticker_Seconds", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ticker_Speed {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ticker_Speed", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ticker_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ticker_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesMinorVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXGridLinesVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXInterlacedVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelAutoHide {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelAutoHide", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelFontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelFontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelForeground", resourceCulture);
            }
        }
    }
}
