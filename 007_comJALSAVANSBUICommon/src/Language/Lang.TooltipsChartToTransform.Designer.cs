namespace com.JALSAVAN.SB.UI.Common.Language {
    public partial class Lang {

        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMaxHeight {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMaxHeight", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMaxWidth {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMaxWidth", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMinHeight {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMinHeight", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMinWidth {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelMinWidth", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelStaggered {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelStaggered", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXLabelVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXRangeMaxValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXRangeMaxValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXRangeMinValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXRangeMinValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXReverse {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXReverse", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTickmarksMinorVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTickmarksMinorVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTickmarksVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTickmarksVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleContent {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleContent", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleForeground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXTitleVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisXVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesMinorVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridLinesVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridSpacing {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYGridSpacing", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYInterlacedVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelAutoHide {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelAutoHide", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelForeground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFormat {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelFormat", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMaxHeight {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMaxHeight", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMaxWidth {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMaxWidth", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMinHeight {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMinHeight", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMinWidth {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelMinWidth", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelPrecision {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelPrecision", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelStaggered {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelStaggered", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYLabelVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYRangeMaxValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYRangeMaxValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYRangeMinValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYRangeMinValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYReverse {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYReverse", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksMinorVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksMinorVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTickmarksVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleContent {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleContent", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleFontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleFontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleForeground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYTitleVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_AxisYVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_BarSeriesModel {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_BarSeriesModel", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBackground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBackground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartBorderThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPalette {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartPalette", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineAvgVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineAvgVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomTitle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomTitle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineCustomVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineMaxVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineMaxVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineMinVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineMinVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineSettingsCollection {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineSettingsCollection", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineTitle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineTitle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ConstantLineValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelOverlapResolveMode {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelOverlapResolveMode", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelPosition {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelPosition", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsConnectorVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsConnectorVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesSettings {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesSettings", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesType {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DefaultSeriesType", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramRotated {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramRotated", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramShapeStyle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramShapeStyle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramStartAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DiagramStartAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_InvertedStep {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_InvertedStep", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBackground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBackground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendBorderThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendForeground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendHorizontalPosition {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendHorizontalPosition", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendIndentFromDiagram {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendIndentFromDiagram", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendOrientation {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendOrientation", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendUseCheckBoxes {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendUseCheckBoxes", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVerticalPosition {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVerticalPosition", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LegendVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LinePenCap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LinePenCap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LinePenJoin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LinePenJoin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_LineThickness {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_LineThickness", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerModel {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerModel", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_MarkerVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PieLabelPosition {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PieLabelPosition", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PieRadiusPercent {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PieRadiusPercent", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PieRotation {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PieRotation", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PieSeriesModel {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PieSeriesModel", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBackground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBackground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBorder {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PlotAreaBorder", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PointNumericFormat {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PointNumericFormat", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PointPrecision {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PointPrecision", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_PointView {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_PointView", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesBrush {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesBrush", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesBrushUse {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesBrushUse", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesSettingsCollection {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesSettingsCollection", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontWeight {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleFontWeight", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleForeground", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleHorizontalAlignment {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleHorizontalAlignment", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleMargin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleMargin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTitleVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTransparency {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_SeriesTransparency", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ShowValue {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ShowValue", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_TitleFontSet {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_TitleFontSet", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Web_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Web_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Web_Url {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Web_Url", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Trans_Rotate {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Trans_Rotate", resourceCulture);
            }
        }
    }
}
