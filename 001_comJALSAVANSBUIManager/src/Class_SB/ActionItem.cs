/*
 * Holds one configured action of an event in the editor (its trigger, action type, use flag and
 * description) and converts it to and from an SBAction. Setting IpAction looks up a
 * ControlTemplate in SBActionHelperManager.RDAction by the type's value. That template's loaded
 * content becomes the property control, which is wrapped in ABControls, and this class handles the
 * wrapper's commands. GetProperties reads the wrapper's fields back into a PropertyCollection, and
 * GetSBAction packs them with the trigger, type and IsUse into one cached SBAction. SetSBAction
 * runs the chain in reverse and defers the field writes to the dispatcher. Static helpers build
 * description text from a dataset's columns and the system variable names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.Language;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Manager.Class_SB;
using com.JALSAVAN.SB.Biz.Config;

using System.Windows;
using System.Windows.Threading;
using System.Windows.Controls;

using static com.JALSAVAN.SB.Common.CodeLib;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.SBElements;
using com.JALSAVAN.SB.UI.Manager.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.SB.UI.Manager.Views.Popup;
using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;



namespace com.JALSAVAN.SB.UI.Manager.Class_SB
{
    public class ActionItem : ModelBase
    {
        /// <summary>
        /// Backing fields for the notifying properties; the struct lives in the variables field, so
        /// each setter writes straight into that field.
        /// </summary>
        private struct Variables {
            internal string Trigger;
            internal ItemPairs IpAction;

            internal System.Windows.Controls.ControlTemplate ActionTemplate;
            internal DependencyObject ActionPropertyControl;

            internal bool IsUseableCheck;
            internal bool IsUse;
            internal string Description;
        }

        private Variables variables = new Variables();

        /// <summary>
        /// The only command the item itself creates; EventItem removes the item when it raises any
        /// command.
        /// </summary>
        public CommandBase cmdRemove { get; set; }
        /// <summary>
        /// Dataset property data chosen through cmdSelectData or restored by SetSBAction;
        /// GetProperties saves it under the key "sbData".
        /// </summary>
        public SBPropertyData sbData { get; set; }

        /// <summary>
        /// Defaults: the use check is hidden and the action counts as used. SetSBAction shows the
        /// check only for dataset actions.
        /// </summary>
        public ActionItem()
        {
            this.cmdRemove = new CommandBase(this, "cmdRemove");
            this.IsUseableCheck = false;
            this.IsUse = true;
        }

        public string Trigger
        { get { return this.variables.Trigger; } set { this.variables.Trigger = value; base.NotifyPropertyChanged("Trigger"); } }

        public bool IsUseableCheck
        { get { return this.variables.IsUseableCheck; } set { this.variables.IsUseableCheck = value; base.NotifyPropertyChanged("IsUseableCheck"); } }

        public bool IsUse
        { get { return this.variables.IsUse; } set { this.variables.IsUse = value; base.NotifyPropertyChanged("IsUse"); } }

        public string Description
        { get { return this.variables.Description; } set { this.variables.Description = value; base.NotifyPropertyChanged("Description"); } }

        /// <summary>
        /// The setter notifies first. A non-null value then loads ActionTemplate, which in turn
        /// replaces ActionPropertyControl and abcAction. A null value keeps the previous template
        /// and controls.
        /// </summary>
        public ItemPairs IpAction
        {
            get
            {
                return this.variables.IpAction;
            }
            set
            { 
                this.variables.IpAction = value; base.NotifyPropertyChanged("IpAction");

                if (value == null) return;

                this.ActionTemplate = SBActionHelperManager.RDAction[value.Value] as ControlTemplate;
            }
        }

        public ControlTemplate ActionTemplate
        { 
            get { return this.variables.ActionTemplate; } 
            set 
            { 
                this.variables.ActionTemplate = value; 
                base.NotifyPropertyChanged("ActionTemplate");

                // Each template assignment creates a new control instance with LoadContent, so
                // values typed into the earlier control are not carried over.
                this.ActionPropertyControl = value.LoadContent();
            } 
        }

        public DependencyObject ActionPropertyControl
        { 
            get { return this.variables.ActionPropertyControl; } 
            set 
            { 
                this.variables.ActionPropertyControl = value; 
                base.NotifyPropertyChanged("ActionPropertyControl");

                // Every assignment builds a new ABControls wrapper and attaches the handler to it;
                // GetProperties and SetSBAction always use the current wrapper.
                this.abcAction = new ABControls(value as FrameworkElement);
                this.abcAction.ExecuteCommand += new ABControls.ExecuteCommandHandler(abcAction_ExecuteCommand);
            } 
        }
         
        private ABControls abcAction;
        /// <summary>
        /// Handles commands from buttons inside the property control. cmdSelectView writes the
        /// chosen view's ID and name into the ViewID and ViewName fields. cmdSelectData replaces
        /// sbData and shows its dataset name in OtherDataName. Cancelling either dialog changes
        /// nothing, and other command names are ignored.
        /// </summary>
        private void abcAction_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdSelectView"))
            {
                var viewSBViewSelector = new ViewSBViewSelector();
                winWindow winWindow = new winWindow(viewSBViewSelector, winWindow.emWindowMode.OkCancel);

                if (winWindow.ShowDialog())
                {
                    // The selector dialog hands back the view ID and name as the first two entries
                    // of absAppInfo.tmpVariables.Values.
                    this.abcAction["ViewID"] = ((object[])absAppInfo.tmpVariables.Values)[0] as string;
                    this.abcAction["ViewName"] = ((object[])absAppInfo.tmpVariables.Values)[1] as string;
                }
            }
            else if (cb.Name.Equals("cmdSelectData"))
            {
                var sbDataGrid = new SBDataGrid();
                // The data setting view gets SBDataGrid's DsnPropertyEx and the current sbData,
                // which is null until a selection or SetSBAction has set it.
                var dataSettingView = PrjFactory.View(PrjFactory.emView.ViewElementDataSetting, sbDataGrid.DsnPropertyEx, this.sbData);
                winWindow winWindow = new winWindow(dataSettingView, winWindow.emWindowMode.OkCancel);

                if (winWindow.ShowDialog())
                {
                    this.sbData = ((object[])absAppInfo.tmpVariables.Values)[0] as SBPropertyData;
                    this.abcAction["OtherDataName"] = SBDataHelper.GetDatasetName(this.sbData.DatasetID);
                }
            }
        } 

        /// <summary>
        /// Returns null when no action type is chosen, and EventItem.GetSBActions drops such items.
        /// Otherwise it reuses the SBAction from SetSBAction, or one created here on the first
        /// call, and overwrites its fields on every call.
        /// </summary>
        public SBAction GetSBAction()
        {
            if (this.IpAction == null) return null;

            if (this.SBAction == null)
            {
                this.SBAction = new SBAction();
                // The key is the new object's hash code as a decimal string and is set only on
                // creation, so an SBAction passed to SetSBAction keeps its own key.
                this.SBAction.Key = this.SBAction.GetHashCode().ToString();
            }

            this.SBAction.Trigger = this.Trigger;
            // Stores the pair's Value as a string, the same value SetSBAction passes to
            // GetIpByValue when loading.
            this.SBAction.ActionType = this.IpAction.Value.ToString();
            this.SBAction.Properties = this.GetProperties();
            this.SBAction.IsUse = this.IsUse;

            return this.SBAction;
        }

        /// <summary>
        /// Keeps the passed object, so a later GetSBAction updates this same instance.
        /// </summary>
        public void SetSBAction(SBAction sbAction)
        {
            this.SBAction = sbAction;
            this.Trigger = sbAction.Trigger;

            // Assigning IpAction rebuilds the template, the control and abcAction before any
            // property values are written.
            this.IpAction = SBActionHelperManager.GetIpActions().GetIpByValue(sbAction.ActionType);

            // Only dataset actions take their stored IsUse. For other actions IsUse keeps its
            // current value, which is true on a new item.
            if (sbAction.IsDatasetAction)
            {
                this.IsUseableCheck = true;
                this.IsUse = sbAction.IsUse;
            }

            // Runs after this call returns, at Input priority. Until then abcAction's fields and
            // sbData still hold their earlier values, so a GetProperties call in between would not
            // see the loaded data.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)(() =>
            {
                if (sbAction.Properties != null)
                {
                    foreach (var item in sbAction.Properties)
                    {
                        // Every stored entry except sbData is cast to PropertyItem.Property and
                        // its Value is written to the field of the same key. sbData is restored
                        // below through GetSBData.
                        if (!item.Key.Equals("sbData") && this.abcAction != null) 
                            this.abcAction.SetValue(item.Key, ((PropertyItem.Property)(item.Value)).Value);
                    }

                    // sbData is restored only when Properties is non-null; otherwise it keeps
                    // whatever value it had.
                    this.sbData = sbAction.GetSBData();
                }
            }));
        }

        /// <summary>
        /// Uses abcAction directly, so IpAction must already have been set; GetSBAction checks
        /// IpAction before it calls this method.
        /// </summary>
        public PropertyCollection GetProperties()
        {
            var properties = SBDataHelper.Factory.CreatePropertyCollection();

            // sbData is filtered out of the control fields and added from the stored object, in the
            // collection form that SBAction.GetSBData reads back, so it is never read from a control.
            foreach (var item in this.abcAction.Filter("sbData"))
            {
                properties.Set(item.model.Field, this.abcAction.GetValue(item.model.Field));
            }

            // When sbData is null, the collection has no sbData key.
            if (this.sbData != null) properties.Set("sbData", SBViewHelper.GetCollectionSaveValue(this.sbData));

            return properties;
        }

        /// <summary>
        /// The SBAction that GetSBAction fills in, set by SetSBAction or created on the first
        /// GetSBAction call.
        /// </summary>
        private SBAction SBAction { get; set; }

        #region "액션 설명"

        /// <summary>
        /// A null ID returns null, and the description helpers then leave out the column line. An
        /// empty or null column list gives the column label followed by ": -". Otherwise the column
        /// names are joined with ", " after the bracketed label, so columns A and B end with "A,
        /// B".
        /// </summary>
        public static string GetColumnsLabel(string datasetID)
        {
            if (datasetID == null) return null;

            var dataset = ConfigDBManager.GetObject(CONFIG_TYPE.Dataset, datasetID) as Dataset;
            com.JALSAVAN.SB.Biz.Data.DataHelper.GetColumnMaps(dataset);

            var columnList = DataManager.GetDatasetColumnList(datasetID, true);

            string columnsLabel = null;
            if (columnList == null || columnList.Count == 0) columnsLabel = Lang.Common_Label_Column + ": -";
            else columnsLabel = TypeHelper.JoinToString("[", Lang.Common_Label_Column, "] : ", string.Join(", ", columnList.ToArray()));

            return columnsLabel;
        }

        /// <summary>
        /// Each element must be a DataRow, because foreach casts it; its COLUMN_ALIAS value is
        /// listed. A null input gives the ": -" form, while an empty sequence gives the bracketed
        /// label with nothing after it.
        /// </summary>
        public static string GetColumnsLabel(System.Collections.IEnumerable dataRows)
        {
            if (dataRows == null) return Lang.Common_Label_Column + ": -";

            var list = new List<string>();

            PropertyItem.DataMap dataMap;
            foreach (System.Data.DataRow dr in dataRows)
            {
                dataMap = new PropertyItem.DataMap();

                list.Add(DataHelper.Str(dr, "COLUMN_ALIAS"));
            }

            return TypeHelper.JoinToString("[", Lang.Common_Label_Column, "] : ", string.Join(", ", list.ToArray()));
        }

        /// <summary>
        /// Builds the web-link description. The column line is included only when columnsLabel is
        /// non-null, and the SYSTEM_VARIABLE code names always follow.
        /// </summary>
        public static string GetDescriptionOfURLLINK(string columnsLabel)
        {
            if (columnsLabel != null)
                return TypeHelper.JoinToString(
                    Lang.Manager_DatasetSetting_Event_Step5_Action_Web_Desc, "\n", columnsLabel, "\n", 
                    "{", Lang.Common_Label_Variable, "} : ", string.Join(", ", CodeManager.GetCodeNameList("SYSTEM_VARIABLE").ToArray())
                    );
            else
                return TypeHelper.JoinToString(
                    Lang.Manager_DatasetSetting_Event_Step5_Action_Web_Desc, "\n",
                    "{", Lang.Common_Label_Variable, "} : ", string.Join(", ",  CodeManager.GetCodeNameList("SYSTEM_VARIABLE").ToArray())
                    );
        }

        /// <summary>
        /// Same layout as the URL_LINK description, but with the command description text.
        /// </summary>
        public static string GetDescriptionOfCMD(string columnsLabel)
        {
            if (columnsLabel != null)
                return TypeHelper.JoinToString(
                    Lang.Manager_Property_Action_Action_CMD_Desc, "\n", columnsLabel, "\n", 
                    "{", Lang.Common_Label_Variable, "} : ", string.Join(", ", CodeManager.GetCodeNameList("SYSTEM_VARIABLE").ToArray())
                    );
            else
                return TypeHelper.JoinToString(
                    Lang.Manager_Property_Action_Action_CMD_Desc, "\n",
                    "{", Lang.Common_Label_Variable, "} : ", string.Join(", ", CodeManager.GetCodeNameList("SYSTEM_VARIABLE").ToArray())
                    );
        }

        #endregion
    }
}
