/*
 * Exposes localized UI text as static read-only string properties, one per resource key, with keys
 * prefixed either Common_ (popups, quick menu, status, value labels, window titles) or Manager_
 * (individual screens). Each getter passes its own key literal and the shared resourceCulture to
 * ResourceManager.GetString and returns the result unchanged. Those two members are the only state
 * any getter touches. No getter caches, formats or checks its result, and none calls another, so
 * they can be read in any order. The language of the text returned is fixed by whatever
 * resourceCulture holds at the moment of each read.
 */
namespace com.JALSAVAN.SB.UI.Common.Language {
    public partial class Lang {
        
        /// <summary>
        /// Like every getter here, it builds nothing itself: it hands its literal key and
        /// resourceCulture to ResourceManager.GetString and returns what that lookup yields. The
        /// lookup runs again on every read, so two reads separated by a change to resourceCulture
        /// can return text in different languages. A caller that kept the first string still holds
        /// the old text until it reads the property again.
        /// </summary>
        public static string Common_Popup_NotFoundFile_Desc {
            get {
                // The key literal is spelled exactly like the property name in every getter here.
                // That match holds by convention only: renaming the property leaves the string
                // untouched, and the lookup would keep using the old key. When adding a member,
                // copy the resource entry name into both places.
                return ResourceManager.GetString("Common_Popup_NotFoundFile_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Msg and Desc are separate entries, looked up independently. A dialog that shows both
        /// costs two lookups, and either text can be edited in the resources without touching the
        /// other.
        /// </summary>
        public static string Common_Popup_NotFoundFile_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_NotFoundFile_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        /// Members are kept in case-insensitive alphabetical order of their keys, which is why
        /// NotSelect follows NotFoundFile_Msg: after Common_Popup_Not the comparison is F against
        /// S. Insert new members by the same rule so a key can be found by scanning.
        /// </summary>
        public static string Common_Popup_NotSelect {
            get {
                return ResourceManager.GetString("Common_Popup_NotSelect", resourceCulture);
            }
        }
        
        public static string Common_Popup_NotSetView {
            get {
                return ResourceManager.GetString("Common_Popup_NotSetView", resourceCulture);
            }
        }
        
        /// <summary>
        /// Notyet_Desc and Notyet_Msg sort ahead of NotyetProperty and NotyetSaving because an
        /// underscore orders before any letter here. Right after Notyet, the comparison is '_'
        /// against 'P'.
        /// </summary>
        public static string Common_Popup_Notyet_Desc {
            get {
                return ResourceManager.GetString("Common_Popup_Notyet_Desc", resourceCulture);
            }
        }
        
        public static string Common_Popup_Notyet_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_Notyet_Msg", resourceCulture);
            }
        }
        
        public static string Common_Popup_NotyetProperty {
            get {
                return ResourceManager.GetString("Common_Popup_NotyetProperty", resourceCulture);
            }
        }
        
        public static string Common_Popup_NotyetSaving {
            get {
                return ResourceManager.GetString("Common_Popup_NotyetSaving", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three password entries are distinct keys, and none of these getters takes an outcome
        /// as input. Choosing which message matches a password check rests entirely with the
        /// caller.
        /// </summary>
        public static string Common_Popup_Password_Changed {
            get {
                return ResourceManager.GetString("Common_Popup_Password_Changed", resourceCulture);
            }
        }
        
        /// <summary>
        /// Incorrect_new precedes Incorrect_now because after the shared prefix the comparison
        /// reaches 'e' against 'o'.
        /// </summary>
        public static string Common_Popup_Password_Incorrect_new {
            get {
                return ResourceManager.GetString("Common_Popup_Password_Incorrect_new", resourceCulture);
            }
        }
        
        public static string Common_Popup_Password_Incorrect_now {
            get {
                return ResourceManager.GetString("Common_Popup_Password_Incorrect_now", resourceCulture);
            }
        }
        
        /// <summary>
        /// Desc is listed before Msg only because D sorts before M, as in the NotFoundFile and
        /// Notyet pairs. The file order says nothing about which text a dialog shows first.
        /// </summary>
        public static string Common_Popup_Save_Desc {
            get {
                return ResourceManager.GetString("Common_Popup_Save_Desc", resourceCulture);
            }
        }
        
        public static string Common_Popup_Save_Msg {
            get {
                return ResourceManager.GetString("Common_Popup_Save_Msg", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lost and Resumed are separate lookups. If resourceCulture changes between the two reads,
        /// the Resumed text comes back in the new language even though the earlier Lost text was in
        /// the old one.
        /// </summary>
        public static string Common_Popup_ServerConnection_Lost {
            get {
                return ResourceManager.GetString("Common_Popup_ServerConnection_Lost", resourceCulture);
            }
        }
        
        public static string Common_Popup_ServerConnection_Resumed {
            get {
                return ResourceManager.GetString("Common_Popup_ServerConnection_Resumed", resourceCulture);
            }
        }
        
        public static string Common_Popup_Start_Action {
            get {
                return ResourceManager.GetString("Common_Popup_Start_Action", resourceCulture);
            }
        }
        
        public static string Common_Popup_Unable_Task {
            get {
                return ResourceManager.GetString("Common_Popup_Unable_Task", resourceCulture);
            }
        }
        
        public static string Common_Popup_UnknownProperty {
            get {
                return ResourceManager.GetString("Common_Popup_UnknownProperty", resourceCulture);
            }
        }
        
        /// <summary>
        /// QuickMenu entries start here. Each returns only the label text for its key, so nothing
        /// in this class ties a label to a menu action, its position or its visibility.
        /// </summary>
        public static string Common_QuickMenu_About {
            get {
                return ResourceManager.GetString("Common_QuickMenu_About", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Adapter {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Adapter", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Community {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Community", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Dataset {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Dataset", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Guide {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Guide", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_License {
            get {
                return ResourceManager.GetString("Common_QuickMenu_License", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Logout {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Logout", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Option {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Option", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_Template {
            get {
                return ResourceManager.GetString("Common_QuickMenu_Template", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_User {
            get {
                return ResourceManager.GetString("Common_QuickMenu_User", resourceCulture);
            }
        }
        
        public static string Common_QuickMenu_View {
            get {
                return ResourceManager.GetString("Common_QuickMenu_View", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key and its _Desc variant are looked up separately. The shorter key sorts first
        /// because it is a prefix of the longer one.
        /// </summary>
        public static string Common_RequiredVlcPlayerInstall {
            get {
                return ResourceManager.GetString("Common_RequiredVlcPlayerInstall", resourceCulture);
            }
        }
        
        public static string Common_RequiredVlcPlayerInstall_Desc {
            get {
                return ResourceManager.GetString("Common_RequiredVlcPlayerInstall_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Status entries are plain text reads like the rest. Nothing here tracks a current
        /// status, so code that switches the shown status has to read the matching property again
        /// each time.
        /// </summary>
        public static string Common_Status_ConnFail {
            get {
                return ResourceManager.GetString("Common_Status_ConnFail", resourceCulture);
            }
        }
        
        public static string Common_Status_ConnSucc {
            get {
                return ResourceManager.GetString("Common_Status_ConnSucc", resourceCulture);
            }
        }
        
        public static string Common_Status_ConnTest {
            get {
                return ResourceManager.GetString("Common_Status_ConnTest", resourceCulture);
            }
        }
        
        public static string Common_Status_Deleting {
            get {
                return ResourceManager.GetString("Common_Status_Deleting", resourceCulture);
            }
        }
        
        public static string Common_Status_Getting {
            get {
                return ResourceManager.GetString("Common_Status_Getting", resourceCulture);
            }
        }
        
        public static string Common_Status_Ready {
            get {
                return ResourceManager.GetString("Common_Status_Ready", resourceCulture);
            }
        }
        
        public static string Common_Status_Working {
            get {
                return ResourceManager.GetString("Common_Status_Working", resourceCulture);
            }
        }
        
        public static string Common_Status_Writing {
            get {
                return ResourceManager.GetString("Common_Status_Writing", resourceCulture);
            }
        }
        
        /// <summary>
        /// Every underscored Action_ key, down to Action_View_Popup, is listed before
        /// ActionCommand: past the shared Common_Value_Action prefix, '_' is compared with 'C' and
        /// the underscore sorts first. Action_Command_Client and ActionCommand are unrelated keys,
        /// and neither falls back to the other.
        /// </summary>
        public static string Common_Value_Action_Command_Client {
            get {
                return ResourceManager.GetString("Common_Value_Action_Command_Client", resourceCulture);
            }
        }
        
        public static string Common_Value_Action_Command_Server {
            get {
                return ResourceManager.GetString("Common_Value_Action_Command_Server", resourceCulture);
            }
        }
        
        public static string Common_Value_Action_Execute_Background {
            get {
                return ResourceManager.GetString("Common_Value_Action_Execute_Background", resourceCulture);
            }
        }
        
        public static string Common_Value_Action_URL_Base {
            get {
                return ResourceManager.GetString("Common_Value_Action_URL_Base", resourceCulture);
            }
        }
        
        public static string Common_Value_Action_URL_Popup {
            get {
                return ResourceManager.GetString("Common_Value_Action_URL_Popup", resourceCulture);
            }
        }
        
        public static string Common_Value_Action_View_Base {
            get {
                return ResourceManager.GetString("Common_Value_Action_View_Base", resourceCulture);
            }
        }
        
        public static string Common_Value_Action_View_Popup {
            get {
                return ResourceManager.GetString("Common_Value_Action_View_Popup", resourceCulture);
            }
        }
        
        public static string Common_Value_ActionCommand {
            get {
                return ResourceManager.GetString("Common_Value_ActionCommand", resourceCulture);
            }
        }
        
        public static string Common_Value_ActionDataElement {
            get {
                return ResourceManager.GetString("Common_Value_ActionDataElement", resourceCulture);
            }
        }
        
        public static string Common_Value_ActionDataEvent {
            get {
                return ResourceManager.GetString("Common_Value_ActionDataEvent", resourceCulture);
            }
        }
        
        /// <summary>
        /// ActionDataGeneral and the later DataGeneral are different keys with separate resource
        /// entries, even though their suffixes overlap. Editing one entry leaves the other
        /// unchanged.
        /// </summary>
        public static string Common_Value_ActionDataGeneral {
            get {
                return ResourceManager.GetString("Common_Value_ActionDataGeneral", resourceCulture);
            }
        }
        
        public static string Common_Value_ActionView {
            get {
                return ResourceManager.GetString("Common_Value_ActionView", resourceCulture);
            }
        }
        
        public static string Common_Value_ActionWeb {
            get {
                return ResourceManager.GetString("Common_Value_ActionWeb", resourceCulture);
            }
        }
        
        /// <summary>
        /// Disable is listed before Enable only because D sorts before E. Neither getter takes the
        /// setting as input, so mapping an on/off value to one of these labels is up to the caller.
        /// </summary>
        public static string Common_Value_AutologinDisable {
            get {
                return ResourceManager.GetString("Common_Value_AutologinDisable", resourceCulture);
            }
        }
        
        public static string Common_Value_AutologinEnable {
            get {
                return ResourceManager.GetString("Common_Value_AutologinEnable", resourceCulture);
            }
        }
        
        public static string Common_Value_Click {
            get {
                return ResourceManager.GetString("Common_Value_Click", resourceCulture);
            }
        }
        
        /// <summary>
        /// From here the Value entries interleave several naming families. The order follows the
        /// key text alone, with no grouping by meaning.
        /// </summary>
        public static string Common_Value_Cubrid {
            get {
                return ResourceManager.GetString("Common_Value_Cubrid", resourceCulture);
            }
        }
        
        public static string Common_Value_Database {
            get {
                return ResourceManager.GetString("Common_Value_Database", resourceCulture);
            }
        }
        
        public static string Common_Value_DataFault {
            get {
                return ResourceManager.GetString("Common_Value_DataFault", resourceCulture);
            }
        }
        
        public static string Common_Value_DataGeneral {
            get {
                return ResourceManager.GetString("Common_Value_DataGeneral", resourceCulture);
            }
        }
        
        public static string Common_Value_DataInventory {
            get {
                return ResourceManager.GetString("Common_Value_DataInventory", resourceCulture);
            }
        }
        
        /// <summary>
        /// Common_Value_DB2 comes after DataInventory because case is ignored. At the second letter
        /// of the suffix, 'a' is compared with 'B' as if both were lower case, and a precedes b.
        /// </summary>
        public static string Common_Value_DB2 {
            get {
                return ResourceManager.GetString("Common_Value_DB2", resourceCulture);
            }
        }
        
        public static string Common_Value_DERBY {
            get {
                return ResourceManager.GetString("Common_Value_DERBY", resourceCulture);
            }
        }
        
        public static string Common_Value_DisplayH {
            get {
                return ResourceManager.GetString("Common_Value_DisplayH", resourceCulture);
            }
        }
        
        public static string Common_Value_DisplayV {
            get {
                return ResourceManager.GetString("Common_Value_DisplayV", resourceCulture);
            }
        }
        
        public static string Common_Value_DoubleClick {
            get {
                return ResourceManager.GetString("Common_Value_DoubleClick", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each Effect entry is a label only. The getter holds no parameters of the effect and no
        /// link between the label and the effect it names.
        /// </summary>
        public static string Common_Value_EffectBorder {
            get {
                return ResourceManager.GetString("Common_Value_EffectBorder", resourceCulture);
            }
        }
        
        public static string Common_Value_EffectColorToneAndScale {
            get {
                return ResourceManager.GetString("Common_Value_EffectColorToneAndScale", resourceCulture);
            }
        }
        
        public static string Common_Value_EffectFlash {
            get {
                return ResourceManager.GetString("Common_Value_EffectFlash", resourceCulture);
            }
        }
        
        public static string Common_Value_EffectGradientEllipse {
            get {
                return ResourceManager.GetString("Common_Value_EffectGradientEllipse", resourceCulture);
            }
        }
        
        public static string Common_Value_EffectRadisuBlur {
            get {
                return ResourceManager.GetString("Common_Value_EffectRadisuBlur", resourceCulture);
            }
        }
        
        /// <summary>
        /// ESybase lands after all the Effect entries because, ignoring case, the 'f' of Effect
        /// precedes the 's' of ESybase.
        /// </summary>
        public static string Common_Value_ESybase {
            get {
                return ResourceManager.GetString("Common_Value_ESybase", resourceCulture);
            }
        }
        
        public static string Common_Value_H2 {
            get {
                return ResourceManager.GetString("Common_Value_H2", resourceCulture);
            }
        }
        
        public static string Common_Value_Informix {
            get {
                return ResourceManager.GetString("Common_Value_Informix", resourceCulture);
            }
        }
        
        public static string Common_Value_InternalData {
            get {
                return ResourceManager.GetString("Common_Value_InternalData", resourceCulture);
            }
        }
        
        /// <summary>
        /// ITMSoap follows Informix and InternalData for the same case-insensitive reason: 'n' is
        /// compared with 't'. A plain code-point comparison would have put the upper-case T first.
        /// </summary>
        public static string Common_Value_ITMSoap {
            get {
                return ResourceManager.GetString("Common_Value_ITMSoap", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three license entries are labels. Nothing here reads or checks a license; each
        /// getter only returns text for its key.
        /// </summary>
        public static string Common_Value_LicenseFormal {
            get {
                return ResourceManager.GetString("Common_Value_LicenseFormal", resourceCulture);
            }
        }
        
        public static string Common_Value_LicenseLimited {
            get {
                return ResourceManager.GetString("Common_Value_LicenseLimited", resourceCulture);
            }
        }
        
        public static string Common_Value_LicenseTrial {
            get {
                return ResourceManager.GetString("Common_Value_LicenseTrial", resourceCulture);
            }
        }
        
        public static string Common_Value_LogDisable {
            get {
                return ResourceManager.GetString("Common_Value_LogDisable", resourceCulture);
            }
        }
        
        public static string Common_Value_LogEnable {
            get {
                return ResourceManager.GetString("Common_Value_LogEnable", resourceCulture);
            }
        }
        
        public static string Common_Value_Manager {
            get {
                return ResourceManager.GetString("Common_Value_Manager", resourceCulture);
            }
        }
        
        public static string Common_Value_MariaDB {
            get {
                return ResourceManager.GetString("Common_Value_MariaDB", resourceCulture);
            }
        }
        
        /// <summary>
        /// MaxLen and MaxLenArgs are two keys with two resource entries. The getters take no
        /// arguments and do no formatting, so the returned text is exactly the stored entry for
        /// that key.
        /// </summary>
        public static string Common_Value_MaxLen {
            get {
                return ResourceManager.GetString("Common_Value_MaxLen", resourceCulture);
            }
        }
        
        public static string Common_Value_MaxLenArgs {
            get {
                return ResourceManager.GetString("Common_Value_MaxLenArgs", resourceCulture);
            }
        }
        
        public static string Common_Value_MaxValue {
            get {
                return ResourceManager.GetString("Common_Value_MaxValue", resourceCulture);
            }
        }
        
        public static string Common_Value_MaxValueArgs {
            get {
                return ResourceManager.GetString("Common_Value_MaxValueArgs", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Max and Min families each come in a plain form and an Args form. The plain key
        /// always sorts directly before its Args form because it is a prefix of it, for example
        /// MinLen before MinLenArgs.
        /// </summary>
        public static string Common_Value_MinLen {
            get {
                return ResourceManager.GetString("Common_Value_MinLen", resourceCulture);
            }
        }
        
        public static string Common_Value_MinLenArgs {
            get {
                return ResourceManager.GetString("Common_Value_MinLenArgs", resourceCulture);
            }
        }
        
        public static string Common_Value_MinValue {
            get {
                return ResourceManager.GetString("Common_Value_MinValue", resourceCulture);
            }
        }
        
        public static string Common_Value_MinValueArgs {
            get {
                return ResourceManager.GetString("Common_Value_MinValueArgs", resourceCulture);
            }
        }
        
        public static string Common_Value_MySQL {
            get {
                return ResourceManager.GetString("Common_Value_MySQL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this one does not check the lookup result. Whatever
        /// ResourceManager.GetString returns for this key, including for an absent entry, goes
        /// straight to the caller.
        /// </summary>
        public static string Common_Value_NotNull {
            get {
                return ResourceManager.GetString("Common_Value_NotNull", resourceCulture);
            }
        }
        
        public static string Common_Value_Operator {
            get {
                return ResourceManager.GetString("Common_Value_Operator", resourceCulture);
            }
        }
        
        public static string Common_Value_Oracle {
            get {
                return ResourceManager.GetString("Common_Value_Oracle", resourceCulture);
            }
        }
        
        public static string Common_Value_PostgreSQL {
            get {
                return ResourceManager.GetString("Common_Value_PostgreSQL", resourceCulture);
            }
        }
        
        /// <summary>
        /// RangeLen and RangeValue have no link in this code to the Min and Max entries above. Each
        /// is its own lookup with its own key.
        /// </summary>
        public static string Common_Value_RangeLen {
            get {
                return ResourceManager.GetString("Common_Value_RangeLen", resourceCulture);
            }
        }
        
        public static string Common_Value_RangeValue {
            get {
                return ResourceManager.GetString("Common_Value_RangeValue", resourceCulture);
            }
        }
        
        public static string Common_Value_ShareAll {
            get {
                return ResourceManager.GetString("Common_Value_ShareAll", resourceCulture);
            }
        }
        
        public static string Common_Value_ShareEach {
            get {
                return ResourceManager.GetString("Common_Value_ShareEach", resourceCulture);
            }
        }
        
        /// <summary>
        /// SNMP sorts after ShareEach because case is ignored, so 'h' against 'N' compares as h
        /// against n. A plain ordinal comparison would put SNMP first, since upper-case N has a
        /// lower code point than lower-case h.
        /// </summary>
        public static string Common_Value_SNMP {
            get {
                return ResourceManager.GetString("Common_Value_SNMP", resourceCulture);
            }
        }
        
        public static string Common_Value_SQLBuilder {
            get {
                return ResourceManager.GetString("Common_Value_SQLBuilder", resourceCulture);
            }
        }
        
        public static string Common_Value_SQLManual {
            get {
                return ResourceManager.GetString("Common_Value_SQLManual", resourceCulture);
            }
        }
        
        public static string Common_Value_SQLServer {
            get {
                return ResourceManager.GetString("Common_Value_SQLServer", resourceCulture);
            }
        }
        
        public static string Common_Value_Sybase {
            get {
                return ResourceManager.GetString("Common_Value_Sybase", resourceCulture);
            }
        }
        
        /// <summary>
        /// TickerFIFO precedes TickerFILO because the first difference is F against L, at the third
        /// letter after Ticker.
        /// </summary>
        public static string Common_Value_TickerFIFO {
            get {
                return ResourceManager.GetString("Common_Value_TickerFIFO", resourceCulture);
            }
        }
        
        public static string Common_Value_TickerFILO {
            get {
                return ResourceManager.GetString("Common_Value_TickerFILO", resourceCulture);
            }
        }
        
        /// <summary>
        /// User sits between UseColumn and UseRow. It loses to UseColumn because 'c' precedes 'r',
        /// and it beats UseRow by being a prefix of it once case is ignored.
        /// </summary>
        public static string Common_Value_UseColumn {
            get {
                return ResourceManager.GetString("Common_Value_UseColumn", resourceCulture);
            }
        }
        
        public static string Common_Value_User {
            get {
                return ResourceManager.GetString("Common_Value_User", resourceCulture);
            }
        }
        
        public static string Common_Value_UseRow {
            get {
                return ResourceManager.GetString("Common_Value_UseRow", resourceCulture);
            }
        }
        
        public static string Common_Value_Web {
            get {
                return ResourceManager.GetString("Common_Value_Web", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three Tag window titles close the Common_ keys. Add, Delete and Modify each map to
        /// their own entry, so retitling one window is a resource edit with no code change.
        /// </summary>
        public static string Common_Window_TagAdd_Title {
            get {
                return ResourceManager.GetString("Common_Window_TagAdd_Title", resourceCulture);
            }
        }
        
        public static string Common_Window_TagDelete_Title {
            get {
                return ResourceManager.GetString("Common_Window_TagDelete_Title", resourceCulture);
            }
        }
        
        public static string Common_Window_TagModify_Title {
            get {
                return ResourceManager.GetString("Common_Window_TagModify_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Manager_ keys begin here and follow the same lookup pattern and ordering. They sort
        /// after every Common_ key simply because C precedes M. Within a screen the name runs from
        /// screen to area to element, as in Manager_AdapterManage_Tab_Left_Title.
        /// </summary>
        public static string Manager_AdapterManage_Tab_Left_Title {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Tab_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_AdapterManage_Tab_RightBottom_Title {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Tab_RightBottom_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tab_RightBottom_Title precedes Tab_RightTop_Title, and both precede Tab_Title. After
        /// Tab_ the comparison is first R against T, then, between the two Right keys, B against T.
        /// </summary>
        public static string Manager_AdapterManage_Tab_RightTop_Title {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Tab_RightTop_Title", resourceCulture);
            }
        }
        
        public static string Manager_AdapterManage_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Tab_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Toolbar tooltip entries follow the Tab entries because the 'a' of Tab precedes the 'o'
        /// of Toolbar. Add precedes AddAs because it is a prefix of it.
        /// </summary>
        public static string Manager_AdapterManage_Toolbar_Tooltip_Add {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Toolbar_Tooltip_Add", resourceCulture);
            }
        }
        
        public static string Manager_AdapterManage_Toolbar_Tooltip_AddAs {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Toolbar_Tooltip_AddAs", resourceCulture);
            }
        }
        
        public static string Manager_AdapterManage_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_AdapterManage_Toolbar_Tooltip_Modify {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Toolbar_Tooltip_Modify", resourceCulture);
            }
        }
        
        public static string Manager_AdapterManage_Toolbar_Tooltip_Refresh {
            get {
                return ResourceManager.GetString("Manager_AdapterManage_Toolbar_Tooltip_Refresh", resourceCulture);
            }
        }
        
        /// <summary>
        /// The three AdapterSetting titles sort after every AdapterManage key because M precedes S.
        /// Each title is its own lookup.
        /// </summary>
        public static string Manager_AdapterSetting_Title_Conncetion {
            get {
                return ResourceManager.GetString("Manager_AdapterSetting_Title_Conncetion", resourceCulture);
            }
        }
        
        public static string Manager_AdapterSetting_Title_General {
            get {
                return ResourceManager.GetString("Manager_AdapterSetting_Title_General", resourceCulture);
            }
        }
        
        public static string Manager_AdapterSetting_Title_Window {
            get {
                return ResourceManager.GetString("Manager_AdapterSetting_Title_Window", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Tab_Bottom_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Tab_Bottom_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Tab_Event_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Tab_Event_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Tab_Middle_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Tab_Middle_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Tab_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tab_Top_Title follows Tab_Title even though both are tab captions: after Tab_T the
        /// comparison is 'i' against 'o'.
        /// </summary>
        public static string Manager_DatasetDetail_Tab_Top_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Tab_Top_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Toolbar_Tooltip_Modify {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Toolbar_Tooltip_Modify", resourceCulture);
            }
        }
        
        public static string Manager_DatasetDetail_Toolbar_Tooltip_PreviewData {
            get {
                return ResourceManager.GetString("Manager_DatasetDetail_Toolbar_Tooltip_PreviewData", resourceCulture);
            }
        }
        
        /// <summary>
        /// DatasetManage entries follow DatasetDetail by D before M. Their tooltip set mirrors the
        /// adapter screen's but uses its own keys, so changing one screen's tooltips never changes
        /// the other's.
        /// </summary>
        public static string Manager_DatasetManage_Tab_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Tab_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Tab_Right_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Tab_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Tab_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Tab_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Toolbar_Tooltip_Add {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Toolbar_Tooltip_Add", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Toolbar_Tooltip_AddAs {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Toolbar_Tooltip_AddAs", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Toolbar_Tooltip_Delete {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Toolbar_Tooltip_Delete", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Toolbar_Tooltip_Refresh {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Toolbar_Tooltip_Refresh", resourceCulture);
            }
        }
        
        public static string Manager_DatasetManage_Toolbar_Tooltip_View {
            get {
                return ResourceManager.GetString("Manager_DatasetManage_Toolbar_Tooltip_View", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Event entries for steps 3 to 5 are listed before the plain Step1 to Step3 entries
        /// because Event_ sorts ahead of Step. File order therefore does not follow the step order
        /// of any wizard.
        /// </summary>
        public static string Manager_DatasetSetting_Event_Step3_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step3_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step3_Right_Bottom_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step3_Right_Bottom_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step3_Right_Bottom_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step3_Right_Bottom_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step3_Right_Top_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step3_Right_Top_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step3_Right_Top_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step3_Right_Top_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step4_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step4_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step4_Right_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step4_Right_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step4_Right_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step4_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step5_Action_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step5_Action_Desc", resourceCulture);
            }
        }
        
        /// <summary>
        /// Step5_Action_Desc precedes Step5_Action_Web_Desc because after Action_ the comparison is
        /// 'D' against 'W'.
        /// </summary>
        public static string Manager_DatasetSetting_Event_Step5_Action_Web_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step5_Action_Web_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step5_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step5_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Event_Step5_Right_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Event_Step5_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step1_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step1_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step1_Right_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step1_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step2_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step2_Left_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Within Step2_Right_, the Adapter and Category descriptions come before the bare Desc
        /// entry because A and C precede D. Title follows Desc for the same reason, D before T.
        /// </summary>
        public static string Manager_DatasetSetting_Step2_Right_Adapter_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step2_Right_Adapter_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step2_Right_Category_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step2_Right_Category_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step2_Right_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step2_Right_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step2_Right_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step2_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step3_Left_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step3_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step3_Right_Desc {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step3_Right_Desc", resourceCulture);
            }
        }
        
        public static string Manager_DatasetSetting_Step3_Right_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Step3_Right_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// DatasetSetting_Title appears after all the Step entries only because the 'S' of Step
        /// precedes the 'T' of Title.
        /// </summary>
        public static string Manager_DatasetSetting_Title {
            get {
                return ResourceManager.GetString("Manager_DatasetSetting_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Export entries precede Import ones because E precedes I. Each side has its own window
        /// title key and section title keys.
        /// </summary>
        public static string Manager_Export_Title {
            get {
                return ResourceManager.GetString("Manager_Export_Title", resourceCulture);
            }
        }
        
        public static string Manager_Export_Top_Title {
            get {
                return ResourceManager.GetString("Manager_Export_Top_Title", resourceCulture);
            }
        }
        
        public static string Manager_Import_Bottom_Title {
            get {
                return ResourceManager.GetString("Manager_Import_Bottom_Title", resourceCulture);
            }
        }
        
        public static string Manager_Import_Title {
            get {
                return ResourceManager.GetString("Manager_Import_Title", resourceCulture);
            }
        }
        
        public static string Manager_Import_Top_Title {
            get {
                return ResourceManager.GetString("Manager_Import_Top_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// InternalData_Right_Title and InternalData_Title precede every InternalDataSetting_ entry
        /// because the underscore after InternalData sorts ahead of the S of Setting.
        /// </summary>
        public static string Manager_InternalData_Right_Title {
            get {
                return ResourceManager.GetString("Manager_InternalData_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalData_Title {
            get {
                return ResourceManager.GetString("Manager_InternalData_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step1_Left_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step1_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step1_Right_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step1_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step2_Left_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step2_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step2_Right_Desc {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step2_Right_Desc", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step2_Right_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step2_Right_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step3_Left_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step3_Left_Title", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step3_Right_Desc {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step3_Right_Desc", resourceCulture);
            }
        }
        
        public static string Manager_InternalDataSetting_Step3_Right_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Step3_Right_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// InternalDataSetting_Title comes last in its group for the same reason as
        /// DatasetSetting_Title: Step sorts before Title.
        /// </summary>
        public static string Manager_InternalDataSetting_Title {
            get {
                return ResourceManager.GetString("Manager_InternalDataSetting_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// In the LicenseManage entries, Bottom_Title precedes Title, which precedes Top_Title:
        /// after LicenseManage_ the comparison is B against T, then 'i' against 'o'.
        /// </summary>
        public static string Manager_LicenseManage_Bottom_Title {
            get {
                return ResourceManager.GetString("Manager_LicenseManage_Bottom_Title", resourceCulture);
            }
        }
        
        public static string Manager_LicenseManage_Title {
            get {
                return ResourceManager.GetString("Manager_LicenseManage_Title", resourceCulture);
            }
        }
        
        public static string Manager_LicenseManage_Top_Title {
            get {
                return ResourceManager.GetString("Manager_LicenseManage_Top_Title", resourceCulture);
            }
        }
        
        public static string Manager_LicenseRegister_Desc {
            get {
                return ResourceManager.GetString("Manager_LicenseRegister_Desc", resourceCulture);
            }
        }
        
        public static string Manager_LicenseRegister_Title {
            get {
                return ResourceManager.GetString("Manager_LicenseRegister_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// LicenseRegister precedes LicenseRequest because after Re the comparison is 'g' against
        /// 'q'. Each has its own Desc and Title keys.
        /// </summary>
        public static string Manager_LicenseRequest_Desc {
            get {
                return ResourceManager.GetString("Manager_LicenseRequest_Desc", resourceCulture);
            }
        }
        
        public static string Manager_LicenseRequest_Title {
            get {
                return ResourceManager.GetString("Manager_LicenseRequest_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Manager_MainMenu_Edit and Manager_MainMenu_Edit_Copy are separate keys; the longer text
        /// is not built by appending to the shorter one. The shorter key sorts first because it is
        /// a prefix of the longer.
        /// </summary>
        public static string Manager_MainMenu_Edit {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        /// This is the last member. Any key added after it must still sort after
        /// Manager_MainMenu_Edit_Copy to keep the order intact.
        /// </summary>
        public static string Manager_MainMenu_Edit_Copy {
            get {
                return ResourceManager.GetString("Manager_MainMenu_Edit_Copy", resourceCulture);
            }
        }
    }
}
