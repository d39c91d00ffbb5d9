namespace com.JALSAVAN.SB.UI.Common.Language {
    public partial class Lang {
        
        public static string Manager_Property_Element_Tooltip_Mapping_Event {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Mapping_Event", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_BdrColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_BdrColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_BdrPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_BdrPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_BdrThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_BdrThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_BgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_BgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_CornerRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_CornerRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_FgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_FgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrFontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrFontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrFontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrFontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrFontStretch {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrFontStretch", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrFontStyle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrFontStyle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrFontWht {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrFontWht", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrHCalign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrHCalign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_HdrVCalign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_HdrVCalign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_Title {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_Title", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Portlet_Visible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Portlet_Visible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Body_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Body_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Body_Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Body_Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Clock_DigitBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Clock_DigitBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Clock_DigitFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Clock_DigitFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Clock_DigitMode {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Clock_DigitMode", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Clock_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Clock_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_DecimalDigits {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_DecimalDigits", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_DigitBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_DigitBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_DigitFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_DigitFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_DigitMode {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_DigitMode", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_DigitNumber {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_DigitNumber", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_GroupSeparator {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_GroupSeparator", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_NumericFormatSpecifier {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_NumericFormatSpecifier", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_Postfix {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_Postfix", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_Prefix {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_Prefix", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Counter_Value {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Counter_Value", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BdrThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1BgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1BgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1CornerRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1CornerRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1FgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontStyle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontStyle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontWht {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1FontWht", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1Height {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1Height", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1Margin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1Margin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data1Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data1Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BdrThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2BgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2BgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2CornerRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2CornerRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2FgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontFamily {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontFamily", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontSize {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontSize", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontStyle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontStyle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontWht {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2FontWht", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2Margin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2Margin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Data2Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Data2Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Interval {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Interval", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataBox_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataBox_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataGrid_CellAlterBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataGrid_CellAlterBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataGrid_CellBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataGrid_CellBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataGrid_CellFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataGrid_CellFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataGrid_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataGrid_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataGrid_TitleBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataGrid_TitleBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataGrid_TitleFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataGrid_TitleFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataLabel_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataLabel_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_DataLabel_Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_DataLabel_Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ellipse_FillColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ellipse_FillColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ellipse_Stretch {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ellipse_Stretch", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ellipse_StrokeColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ellipse_StrokeColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ellipse_StrokeThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ellipse_StrokeThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Ellipse_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Ellipse_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityCriticalBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityCriticalBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityCriticalFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityCriticalFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityNormalBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityNormalBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityNormalFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityNormalFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityWarningBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityWarningBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityWarningFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_SeverityWarningFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_TitleBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_TitleBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventGrid_TitleFgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventGrid_TitleFgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityCriticalColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityCriticalColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityNormalColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityNormalColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityWarningColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_EventTicker_SeverityWarningColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Header_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Header_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Header_Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Header_Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Image_Direction {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Image_Direction", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Image_Image {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Image_Image", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Image_Stretch {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Image_Stretch", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Image_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Image_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Label_CornerRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Label_CornerRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Label_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Label_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Label_Text {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Label_Text", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeEndCap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeEndCap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeStartCap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeStartCap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeX1 {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeX1", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeX2 {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeX2", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeY1 {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeY1", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_StrokeY2 {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_StrokeY2", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Line_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Line_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelExtent {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelExtent", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelInterval {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelInterval", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_LabelVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_MarginIn {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_MarginIn", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleBgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleBgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleExtEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleExtEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleExtStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleExtStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_NeedleVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtInEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtInEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtInStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtInStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtOut {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeExtOut", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeFill {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeFill", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_RangeVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleOrient {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleOrient", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_ScaleStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_Style {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_Style", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_TickExtEnd {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickExtEnd", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_TickExtStart {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickExtStart", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_TickInterval {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickInterval", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_LinearGauge_TickVisible {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_LinearGauge_TickVisible", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_MediaElement_ID {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_MediaElement_ID", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_MediaElement_MediaPath {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_MediaElement_MediaPath", resourceCulture);
            }
        }
    }
}
