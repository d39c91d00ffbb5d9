namespace com.JALSAVAN.SB.UI.Common.Language {
    using System;
    
    /// <summary>
    /// Header of the strongly-typed class of Lang.resx (the getters are split over Lang.cs and
    /// Lang.*.Designer.cs), with the getters of the keys that no slice holds.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public partial class Lang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        public Lang() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("com.JALSAVAN.SB.UI.Common.Language.Lang", typeof(Lang).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string Common_Button_Select {
            get {
                return ResourceManager.GetString("Common_Button_Select", resourceCulture);
            }
        }
        
        public static string Common_Button_Test {
            get {
                return ResourceManager.GetString("Common_Button_Test", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Close {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Close", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Copy {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Copy", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Effect {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Effect", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Exit {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Exit", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_FullScreen {
            get {
                return ResourceManager.GetString("Common_CtxMenu_FullScreen", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_KeepRatio {
            get {
                return ResourceManager.GetString("Common_CtxMenu_KeepRatio", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Logout {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Logout", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_MoveDown {
            get {
                return ResourceManager.GetString("Common_CtxMenu_MoveDown", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_MoveUp {
            get {
                return ResourceManager.GetString("Common_CtxMenu_MoveUp", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_OpenDefault {
            get {
                return ResourceManager.GetString("Common_CtxMenu_OpenDefault", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_OpenView {
            get {
                return ResourceManager.GetString("Common_CtxMenu_OpenView", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_OpenViewNew {
            get {
                return ResourceManager.GetString("Common_CtxMenu_OpenViewNew", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Paste {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Paste", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Refresh {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Refresh", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_SetDefault {
            get {
                return ResourceManager.GetString("Common_CtxMenu_SetDefault", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_SetSwitching {
            get {
                return ResourceManager.GetString("Common_CtxMenu_SetSwitching", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_Sound {
            get {
                return ResourceManager.GetString("Common_CtxMenu_Sound", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_StartSwitching {
            get {
                return ResourceManager.GetString("Common_CtxMenu_StartSwitching", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_StopSwitching {
            get {
                return ResourceManager.GetString("Common_CtxMenu_StopSwitching", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_TagAdd {
            get {
                return ResourceManager.GetString("Common_CtxMenu_TagAdd", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_TagDelete {
            get {
                return ResourceManager.GetString("Common_CtxMenu_TagDelete", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_TagModify {
            get {
                return ResourceManager.GetString("Common_CtxMenu_TagModify", resourceCulture);
            }
        }
        
        public static string Common_CtxMenu_ViewInfo {
            get {
                return ResourceManager.GetString("Common_CtxMenu_ViewInfo", resourceCulture);
            }
        }
        
        public static string Common_Label_Adapter {
            get {
                return ResourceManager.GetString("Common_Label_Adapter", resourceCulture);
            }
        }
        
        public static string Common_Label_Alias {
            get {
                return ResourceManager.GetString("Common_Label_Alias", resourceCulture);
            }
        }
        
        public static string Common_Label_Authority {
            get {
                return ResourceManager.GetString("Common_Label_Authority", resourceCulture);
            }
        }
        
        public static string Common_Label_Category {
            get {
                return ResourceManager.GetString("Common_Label_Category", resourceCulture);
            }
        }
        
        public static string Common_Label_Client {
            get {
                return ResourceManager.GetString("Common_Label_Client", resourceCulture);
            }
        }
        
        public static string Common_Label_Column {
            get {
                return ResourceManager.GetString("Common_Label_Column", resourceCulture);
            }
        }
        
        public static string Common_Label_Description {
            get {
                return ResourceManager.GetString("Common_Label_Description", resourceCulture);
            }
        }
        
        public static string Common_Label_ID {
            get {
                return ResourceManager.GetString("Common_Label_ID", resourceCulture);
            }
        }
        
        public static string Common_Label_IntervalQuery {
            get {
                return ResourceManager.GetString("Common_Label_IntervalQuery", resourceCulture);
            }
        }
        
        public static string Common_Label_Item {
            get {
                return ResourceManager.GetString("Common_Label_Item", resourceCulture);
            }
        }
        
        public static string Common_Label_LicenseExpire {
            get {
                return ResourceManager.GetString("Common_Label_LicenseExpire", resourceCulture);
            }
        }
        
        public static string Common_Label_Name {
            get {
                return ResourceManager.GetString("Common_Label_Name", resourceCulture);
            }
        }
        
        public static string Common_Label_NeedClientVersion {
            get {
                return ResourceManager.GetString("Common_Label_NeedClientVersion", resourceCulture);
            }
        }
        
        public static string Common_Label_NeedRequiredValue {
            get {
                return ResourceManager.GetString("Common_Label_NeedRequiredValue", resourceCulture);
            }
        }
        
        public static string Common_Label_Number {
            get {
                return ResourceManager.GetString("Common_Label_Number", resourceCulture);
            }
        }
        
        public static string Common_Label_Server {
            get {
                return ResourceManager.GetString("Common_Label_Server", resourceCulture);
            }
        }
        
        public static string Common_Label_SharingUser {
            get {
                return ResourceManager.GetString("Common_Label_SharingUser", resourceCulture);
            }
        }
        
        public static string Common_Label_SharingView {
            get {
                return ResourceManager.GetString("Common_Label_SharingView", resourceCulture);
            }
        }
        
        public static string Common_Label_Type {
            get {
                return ResourceManager.GetString("Common_Label_Type", resourceCulture);
            }
        }
        
        public static string Common_Label_Variable {
            get {
                return ResourceManager.GetString("Common_Label_Variable", resourceCulture);
            }
        }
        
        public static string Common_Label_Version {
            get {
                return ResourceManager.GetString("Common_Label_Version", resourceCulture);
            }
        }
        
        public static string Common_Label_WrongValue {
            get {
                return ResourceManager.GetString("Common_Label_WrongValue", resourceCulture);
            }
        }
        
        public static string Common_Login_Process_ExceedLicenseClient {
            get {
                return ResourceManager.GetString("Common_Login_Process_ExceedLicenseClient", resourceCulture);
            }
        }
        
        public static string Common_Login_Process_IncorrectServer {
            get {
                return ResourceManager.GetString("Common_Login_Process_IncorrectServer", resourceCulture);
            }
        }
        
        public static string Common_Login_Process_LicenseExpired {
            get {
                return ResourceManager.GetString("Common_Login_Process_LicenseExpired", resourceCulture);
            }
        }
        
        public static string Common_Login_Process_LicenseInvalid {
            get {
                return ResourceManager.GetString("Common_Login_Process_LicenseInvalid", resourceCulture);
            }
        }
        
        public static string Common_Login_Process_NotAllowed {
            get {
                return ResourceManager.GetString("Common_Login_Process_NotAllowed", resourceCulture);
            }
        }
        
        public static string Common_Login_Process_SSLConnection {
            get {
                return ResourceManager.GetString("Common_Login_Process_SSLConnection", resourceCulture);
            }
        }
        
        public static string Common_Popup_CloseView_Desc {
            get {
                return ResourceManager.GetString("Common_Popup_CloseView_Desc", resourceCulture);
            }
        }
        
        public static string Common_Popup_CloseView_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_CloseView_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_Completed_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_Completed_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_DefaultView_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_DefaultView_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_DeleteAdmin {
            get {
                return ResourceManager.GetString("Common_Popup_DeleteAdmin", resourceCulture);
            }
        }
        
        public static string Common_Popup_DeleteEveryone {
            get {
                return ResourceManager.GetString("Common_Popup_DeleteEveryone", resourceCulture);
            }
        }
        
        public static string Common_Popup_DeleteSure {
            get {
                return ResourceManager.GetString("Common_Popup_DeleteSure", resourceCulture);
            }
        }
        
        public static string Common_Popup_Exception_NotDev {
            get {
                return ResourceManager.GetString("Common_Popup_Exception_NotDev", resourceCulture);
            }
        }
        
        public static string Common_Popup_Exist_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_Exist_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_IgnoreWrite {
            get {
                return ResourceManager.GetString("Common_Popup_IgnoreWrite", resourceCulture);
            }
        }
        
        public static string Common_Popup_InternalDataName_Requirement {
            get {
                return ResourceManager.GetString("Common_Popup_InternalDataName_Requirement", resourceCulture);
            }
        }
        
        public static string Common_Popup_Login_ID_Duplicate {
            get {
                return ResourceManager.GetString("Common_Popup_Login_ID_Duplicate", resourceCulture);
            }
        }
        
        public static string Common_Popup_Login_ID_Requirement {
            get {
                return ResourceManager.GetString("Common_Popup_Login_ID_Requirement", resourceCulture);
            }
        }
        
        public static string Common_Popup_Login_PW_Requirement {
            get {
                return ResourceManager.GetString("Common_Popup_Login_PW_Requirement", resourceCulture);
            }
        }
        
        public static string Common_Popup_NotAdd_Desc {
            get {
                return ResourceManager.GetString("Common_Popup_NotAdd_Desc", resourceCulture);
            }
        }
        
        public static string Common_Popup_NotAdd_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_NotAdd_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_NotExistAny {
            get {
                return ResourceManager.GetString("Common_Popup_NotExistAny", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Edit_Delete {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit_Delete", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Edit_Group {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit_Group", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Edit_Paste {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit_Paste", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Edit_SaveTemplate {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit_SaveTemplate", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Edit_Ungroup {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit_Ungroup", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_Close {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_Close", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_New {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_New", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_Open {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_Open", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_Preview {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_Preview", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_Print {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_Print", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_Save {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_Save", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_SaveAs {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_SaveAs", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_File_Share {
            get {
                return ResourceManager.GetString("Manager_MainMenu_File_Share", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Form_Order_Back {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Form_Order_Back", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Form_Order_Backward {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Form_Order_Backward", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Form_Order_Forward {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Form_Order_Forward", resourceCulture);
            }
        }
        
        public static string Manager_MainMenu_Form_Order_Front {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Form_Order_Front", resourceCulture);
            }
        }
        
        public static string Manager_Property_Action_Action_CMD_Desc {
            get {
                return ResourceManager.GetString("Manager_Property_Action_Action_CMD_Desc", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Appearance {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Appearance", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Font {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Font", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_General {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_General", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Layout {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Layout", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Mapping {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Mapping", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Portlet {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Portlet", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Axis {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Axis", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_AxisX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_AxisX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_AxisY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_AxisY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Brushes {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Brushes", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Label {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Label", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Legend {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Legend", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Misc {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Misc", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Needle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Needle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Range {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Range", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Settings_Series {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Settings_Series", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Title_Transform {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Title_Transform", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_BdrColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_BdrColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_BdrPadding {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_BdrPadding", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_BdrThick {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_BdrThick", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_BgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_BgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_Blur_KernelType {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_Blur_KernelType", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_Blur_Radius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_Blur_Radius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_BlurRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_BlurRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Color {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Color", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Direction {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Direction", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Opacity {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_Opacity", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_ShadowDepth {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_DropShadow_ShadowDepth", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_CenterX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_CenterX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_Height {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_Height", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_LeftAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_LeftAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_RightAngle {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Effect_ReflectionEffect_RightAngle", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_EffectProperties {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_EffectProperties", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_FgColor {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_FgColor", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Margin {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Margin", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Appear_Opacity {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Appear_Opacity", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Font_Family {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Font_Family", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_General_Description {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_General_Description", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_General_Name {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_General_Name", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_General_Show_Tooltip {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_General_Show_Tooltip", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Halign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Halign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_HCalign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_HCalign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Height {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Height", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Left {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Left", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Top {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Top", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Valign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Valign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_VCalign {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_VCalign", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Width {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Width", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Layout_Zindex {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Layout_Zindex", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Mapping_Action {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Mapping_Action", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Mapping_Data {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Mapping_Data", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Group_Columns {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Group_Columns", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Group_Orientation {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Group_Orientation", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Group_PanelType {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Group_PanelType", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Group_Rows {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Group_Rows", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_Shape_StrokeDashCap {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_Shape_StrokeDashCap", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_ChartAnimation {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_ChartAnimation", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsBackgroundVisibility {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsBackgroundVisibility", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsCornerRadius {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsCornerRadius", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsFontSet {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsFontSet", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsForeground {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Settings_uChartV2_DataLabelsForeground", resourceCulture);
            }
        }
    }
}
