namespace com.JALSAVAN.SB.UI.Common.Language {
    public partial class Lang {
        
        public static string Manager_Property_Element_Tooltip_Trans_ScaleX {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Trans_ScaleX", resourceCulture);
            }
        }
        
        public static string Manager_Property_Element_Tooltip_Trans_ScaleY {
            get {
                return ResourceManager.GetString("Manager_Property_Element_Tooltip_Trans_ScaleY", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Desc {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Desc", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Left_Title {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Right_DataFilter_Desc {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Right_DataFilter_Desc", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Right_DataSet_Desc {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Right_DataSet_Desc", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Right_PreviewData_Desc {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Right_PreviewData_Desc", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Right_Title_DataFilter {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Right_Title_DataFilter", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Right_Title_DataSample {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Right_Title_DataSample", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step1_Right_Title_DataSetting {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step1_Right_Title_DataSetting", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step2_Left_Title {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step2_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Step2_Right_Title_DisplaySet {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Step2_Right_Title_DisplaySet", resourceCulture);
            }
        }
        
        public static string Manager_Property_Event_Title {
            get {
                return ResourceManager.GetString("Manager_Property_Event_Title", resourceCulture);
            }
        }
        
        public static string Manager_Property_Group_Title_Panel {
            get {
                return ResourceManager.GetString("Manager_Property_Group_Title_Panel", resourceCulture);
            }
        }
        
        public static string Manager_Property_Group_Tooltip_Panel_Column {
            get {
                return ResourceManager.GetString("Manager_Property_Group_Tooltip_Panel_Column", resourceCulture);
            }
        }
        
        public static string Manager_Property_Group_Tooltip_Panel_Orient {
            get {
                return ResourceManager.GetString("Manager_Property_Group_Tooltip_Panel_Orient", resourceCulture);
            }
        }
        
        public static string Manager_Property_Group_Tooltip_Panel_Row {
            get {
                return ResourceManager.GetString("Manager_Property_Group_Tooltip_Panel_Row", resourceCulture);
            }
        }
        
        public static string Manager_Property_Group_Tooltip_Panel_Type {
            get {
                return ResourceManager.GetString("Manager_Property_Group_Tooltip_Panel_Type", resourceCulture);
            }
        }
        
        public static string Manager_Property_Image_Left_Title_Image {
            get {
                return ResourceManager.GetString("Manager_Property_Image_Left_Title_Image", resourceCulture);
            }
        }
        
        public static string Manager_Property_Image_Left_Title_Theme {
            get {
                return ResourceManager.GetString("Manager_Property_Image_Left_Title_Theme", resourceCulture);
            }
        }
        
        public static string Manager_Property_Image_Title {
            get {
                return ResourceManager.GetString("Manager_Property_Image_Title", resourceCulture);
            }
        }
        
        public static string Manager_Property_Image_Upload_Title {
            get {
                return ResourceManager.GetString("Manager_Property_Image_Upload_Title", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Title_Background {
            get {
                return ResourceManager.GetString("Manager_Property_View_Title_Background", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Title_General {
            get {
                return ResourceManager.GetString("Manager_Property_View_Title_General", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Title_Resolution {
            get {
                return ResourceManager.GetString("Manager_Property_View_Title_Resolution", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_Background_Bgcolor {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_Background_Bgcolor", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_Background_Bgimage {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_Background_Bgimage", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_Background_Bglayout {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_Background_Bglayout", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_General_Description {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_General_Description", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_General_Name {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_General_Name", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_General_Sound {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_General_Sound", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_Resolution_Height {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_Resolution_Height", resourceCulture);
            }
        }
        
        public static string Manager_Property_View_Tooltip_Resolution_Width {
            get {
                return ResourceManager.GetString("Manager_Property_View_Tooltip_Resolution_Width", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Left_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Right_Column_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Right_Column_Title", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Right_Data_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Right_Data_Title", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Right_Object_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Right_Object_Title", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Right_SQL_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Right_SQL_Title", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Right_Table_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Right_Table_Title", resourceCulture);
            }
        }
        
        public static string Manager_QueryBrowser_Title {
            get {
                return ResourceManager.GetString("Manager_QueryBrowser_Title", resourceCulture);
            }
        }
        
        public static string Manager_SaveViewAs_Window_Title {
            get {
                return ResourceManager.GetString("Manager_SaveViewAs_Window_Title", resourceCulture);
            }
        }
        
        public static string Manager_ShareView_Window_Title {
            get {
                return ResourceManager.GetString("Manager_ShareView_Window_Title", resourceCulture);
            }
        }
        
        public static string Manager_ShareView_Window_Title_Sub {
            get {
                return ResourceManager.GetString("Manager_ShareView_Window_Title_Sub", resourceCulture);
            }
        }
        
        public static string Manager_TemplateManage_Tab_Left_Title {
            get {
                return ResourceManager.GetString("Manager_TemplateManage_Tab_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_TemplateManage_Tab_RightBottom_Title {
            get {
                return ResourceManager.GetString("Manager_TemplateManage_Tab_RightBottom_Title", resourceCulture);
            }
        }
        
        public static string Manager_TemplateManage_Tab_RightTop_Title {
            get {
                return ResourceManager.GetString("Manager_TemplateManage_Tab_RightTop_Title", resourceCulture);
            }
        }
        
        public static string Manager_TemplateManage_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_TemplateManage_Tab_Title", resourceCulture);
            }
        }
        
        public static string Manager_TemplateManage_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_TemplateManage_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_TemplateManage_Toolbar_Tooltip_Modify {
            get {
                return ResourceManager.GetString("Manager_TemplateManage_Toolbar_Tooltip_Modify", resourceCulture);
            }
        }
        
        public static string Manager_TemplateSetting_Title_Window {
            get {
                return ResourceManager.GetString("Manager_TemplateSetting_Title_Window", resourceCulture);
            }
        }
        
        public static string Manager_UserDetail_Tab_Bottom_Title {
            get {
                return ResourceManager.GetString("Manager_UserDetail_Tab_Bottom_Title", resourceCulture);
            }
        }
        
        public static string Manager_UserDetail_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_UserDetail_Tab_Title", resourceCulture);
            }
        }
        
        public static string Manager_UserDetail_Tab_Top_Title {
            get {
                return ResourceManager.GetString("Manager_UserDetail_Tab_Top_Title", resourceCulture);
            }
        }
        
        public static string Manager_UserDetail_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_UserDetail_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_UserDetail_Toolbar_Tooltip_Modify {
            get {
                return ResourceManager.GetString("Manager_UserDetail_Toolbar_Tooltip_Modify", resourceCulture);
            }
        }
        
        public static string Manager_UserDetail_Toolbar_Tooltip_Sharing {
            get {
                return ResourceManager.GetString("Manager_UserDetail_Toolbar_Tooltip_Sharing", resourceCulture);
            }
        }
        
        public static string Manager_UserSetting_Title {
            get {
                return ResourceManager.GetString("Manager_UserSetting_Title", resourceCulture);
            }
        }
        
        public static string Manager_UserShareView_Left_Title {
            get {
                return ResourceManager.GetString("Manager_UserShareView_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_UserShareView_Right_Title {
            get {
                return ResourceManager.GetString("Manager_UserShareView_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_UserShareView_Title {
            get {
                return ResourceManager.GetString("Manager_UserShareView_Title", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Tab_Left_Title {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Tab_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Tab_Right_Title {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Tab_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Tab_Title", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Toolbar_Tooltip_Add {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Toolbar_Tooltip_Add", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Toolbar_Tooltip_Refresh {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Toolbar_Tooltip_Refresh", resourceCulture);
            }
        }
        
        public static string Manager_UsertManage_Toolbar_Tooltip_View {
            get {
                return ResourceManager.GetString("Manager_UsertManage_Toolbar_Tooltip_View", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Center_chkGrid {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Center_chkGrid", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Center_Title {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Center_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Left_Component {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Left_Component", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Left_Element {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Left_Element", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Left_Template {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Left_Template", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Left_Title {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Right_Title {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Tab_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Back {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Back", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Bottom {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Bottom", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Center {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Center", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Close {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Close", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Front {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Front", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Horizontal {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Horizontal", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Left {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Left", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Middle {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Middle", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_New {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_New", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Preview {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Preview", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Redo {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Redo", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Right {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Right", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Save {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Save", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_SaveAs {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_SaveAs", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Share {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Share", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_SizeHeight {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_SizeHeight", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_SizeWidth {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_SizeWidth", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_SpacingHorizontal {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_SpacingHorizontal", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_SpacingVertical {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_SpacingVertical", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Top {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Top", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Undo {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Undo", resourceCulture);
            }
        }
        
        public static string Manager_Viewedit_Toolbar_Tooltip_Vertical {
            get {
                return ResourceManager.GetString("Manager_Viewedit_Toolbar_Tooltip_Vertical", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Tab_Left_Shared {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Tab_Left_Shared", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Tab_Left_Title {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Tab_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Tab_Right_New {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Tab_Right_New", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Tab_Right_Title {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Tab_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Tab_Title", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_Edit {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_Edit", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_New {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_New", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_Preview {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_Preview", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_Refresh {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_Refresh", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_SaveAs {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_SaveAs", resourceCulture);
            }
        }
        
        public static string Manager_Viewlist_Toolbar_Tooltip_Share {
            get {
                return ResourceManager.GetString("Manager_Viewlist_Toolbar_Tooltip_Share", resourceCulture);
            }
        }
        
        public static string Viewer_Message_AutoShowNotset {
            get {
                return ResourceManager.GetString("Viewer_Message_AutoShowNotset", resourceCulture);
            }
        }
        
        public static string Viewer_Switching_Bottom_Desc {
            get {
                return ResourceManager.GetString("Viewer_Switching_Bottom_Desc", resourceCulture);
            }
        }
        
        public static string Viewer_Switching_Bottom_Title {
            get {
                return ResourceManager.GetString("Viewer_Switching_Bottom_Title", resourceCulture);
            }
        }
        
        public static string Viewer_Switching_Interval_Desc {
            get {
                return ResourceManager.GetString("Viewer_Switching_Interval_Desc", resourceCulture);
            }
        }
        
        public static string Viewer_Switching_Title {
            get {
                return ResourceManager.GetString("Viewer_Switching_Title", resourceCulture);
            }
        }
        
        public static string Viewer_Switching_Top_Desc {
            get {
                return ResourceManager.GetString("Viewer_Switching_Top_Desc", resourceCulture);
            }
        }
        
        public static string Viewer_Switching_Top_Title {
            get {
                return ResourceManager.GetString("Viewer_Switching_Top_Title", resourceCulture);
            }
        }
    }
}
