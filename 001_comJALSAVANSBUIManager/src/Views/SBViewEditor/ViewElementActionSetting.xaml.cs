/*
 * A dialog that edits the actions attached to one designer element's events. InitParameters must
 * supply the element's SBControlProperty and any existing SBPropertyAction before InItLoaded
 * triggers loading. Loading creates one EventItem per element event and adds dataset actions
 * rebuilt from the dataset's config, taking their IsUse from saved actions. It then adds the saved
 * non-dataset actions. OK flattens every event's actions into a new SBPropertyAction and returns
 * it as the dialog result.
 */
using System;
using System.Collections.Generic;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.ObjectModel;
using com.JALSAVAN.SB.UI.Common.Class_SB;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Manager.Class_SB;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using View = com.JALSAVAN.WPF.AppCore.Controls.View;
using PropertyItem = com.JALSAVAN.SB.Biz.Config.PropertyItem;
using com.JALSAVAN.SB.Biz.Config;
using static com.JALSAVAN.SB.Common.CodeLib;
using System.Linq;

namespace com.JALSAVAN.SB.UI.Manager.Views.SBViewEditor
{
    public partial class ViewElementActionSetting : View
    {
        /// <summary>
        /// Holds one EventItem per element event; each EventItem owns its ActionItems.
        /// </summary>
        class ThisModel : ModelBase
        {
            public ObservableCollection<EventItem> EventItems { get; set; }

            public ThisModel()
            {
                this.EventItems = new ObservableCollection<EventItem>();
            }
        }

        private ThisModel thisModel
        {
            get { return (ThisModel)Model; }
        }

        //View Instance Parameter..
        SBPropertyAction action;

        // Parameter 캐시
        SBControlProperty SBControlProperty;

        public ViewElementActionSetting()
        {
            InitializeComponent();
            InitThis();
        }
        private void InitThis()
        {
            Model = new ThisModel();

            InItLoaded += new View.InItLoadedHandler(ViewActionSetting_InItLoaded);
        }

        /// <summary>
        /// LoadData runs here, so InitParameters must already have stored both parameters.
        /// </summary>
        private void ViewActionSetting_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += new ViewHandler.ExecuteCommandHandler(cViewHandler_ExecuteCommand);
            LoadData(action);
        }

        public override void InitParameters(params object[] parameters)
        {
            // Index 0 is the element property and index 1 the existing actions. The as-casts give
            // null on a wrong type; action may be null for an element with no actions yet.
            SBControlProperty = parameters[0] as SBControlProperty;
            action = parameters[1] as SBPropertyAction;
        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            if (cb.Name.Equals("cmdOK"))
            {
                ActCmdOK();
            }
            else if (cb.Name.Equals("cmdCancel"))
            {
                cViewHandler.DialogResult(false);
            }
        }

        private void ActCmdOK()
        {
            // Builds a fresh SBPropertyAction holding only Actions. The order is EventItems order,
            // then each item's GetSBActions order.
            SBPropertyAction subAction = new SBPropertyAction();

            Collection<SBAction> sbActions = new Collection<SBAction>();
            foreach (EventItem item in thisModel.EventItems)
            {
                foreach (SBAction action in item.GetSBActions())
                {
                    sbActions.Add(action);
                }
            }
            subAction.Actions = sbActions;

            // The new action set travels back to the caller as the dialog's result payload.
            cViewHandler.DialogResult(true, subAction);
            return;
        }

        private void LoadData(SBPropertyAction action)
        {
            // Order matters: events are created first, so that AddAction can find the EventItem
            // matching each action's Trigger.
            ApplyEventBox(SBControlProperty);
            LoadDatasetAction();
            if (action != null)
            {
                foreach (SBAction subAction in action.Actions)
                {
                    // Saved dataset actions are skipped because LoadDatasetAction already rebuilt
                    // them from config; their saved copies only supplied IsUse.
                    if (!subAction.IsDatasetAction)
                        AddAction(subAction);
                }
            }
        }

        private void ApplyEventBox(SBControlProperty SBControlProperty)
        {
            var sbElementEvents = SBActionHelper.GetSBElementEvents(SBControlProperty.TargetElement);
            foreach (var sbElementEvent in sbElementEvents)
            {
                EventItem eventItem = new EventItem();
                eventItem.EventName = sbElementEvent.Name;
                // The dataset ID is copied only when the element is bound to data.
                if (SBControlProperty.Data != null)
                {
                    eventItem.DatasetID = SBControlProperty.Data.DatasetID;
                }
                thisModel.EventItems.Add(eventItem);
            }
        }

        private void LoadDatasetAction()
        {
            SBPropertyData SBData = SBControlProperty.Data;
            if (SBData == null) return;

            // Returns early when the element has no bound data, no event for dataset actions, or a
            // dataset config without an "Actions" property.
            string eventName = SBActionHelper.GetDatasetActionEvent(SBControlProperty.TargetElement);
            if (eventName == null) return;

            IConfigItem configItem = SBDataContext.GetConfig(CONFIG_TYPE.Dataset, SBData.DatasetID);
            PropertyCollection propActions = SBDataHelper.GetProperty(configItem, "Actions") as PropertyCollection;
            if (propActions == null) return;

            foreach (KeyValuePair<string, object> actionTable in propActions)
            {
                // Each entry's value is a Property whose Value is a PropertyCollection describing
                // one action. The entry key becomes the action Key used to match saved settings.
                PropertyCollection propAction = (actionTable.Value as PropertyItem.Property).Value as PropertyCollection;
                SBAction sbAction = SBViewHelper.GetInstaceByPropertyCollection(typeof(SBAction), propAction) as SBAction;
                sbAction.Key = actionTable.Key;
                sbAction.Trigger = eventName;
                sbAction.IsDatasetAction = true;
                sbAction.IsUse = true;//초기 로드 시 모두 사용..

                if (action != null)
                {
                    // SingleOrDefault throws if two saved actions share this key. When none
                    // matches, the action stays enabled. Example: config keys A and B with saved A
                    // IsUse false gives A off and B on.
                    SBAction datasetAction = (from p in action.Actions
                                             where sbAction.Key.Equals(p.Key)
                                             select p).SingleOrDefault();
                    if (datasetAction != null)
                    {
                        sbAction.IsUse = datasetAction.IsUse;
                    }
                }
                AddAction(sbAction);
            }
        }

        private void AddAction(SBAction sbAction)
        {
            // Finds the event named by the action's Trigger; SingleOrDefault throws if two
            // EventItems share that name.
            EventItem eventItem = (from p in thisModel.EventItems
                                  where p.EventName.Equals(sbAction.Trigger)
                                  select p).SingleOrDefault();
            if (eventItem == null)
            {
                eventItem = new EventItem();
                eventItem.EventName = sbAction.Trigger;
            }

            var actionItem = eventItem.CreateActionItem();
            actionItem.SetSBAction(sbAction);

            // URL_LINK and RUN_CMD actions get a description built from the bound dataset's column
            // labels, or from null when the element has no data.
            if (actionItem.IpAction != null && actionItem.IpAction.Value.Equals("URL_LINK"))
            {
                string columnsLabel = null;
                if (SBControlProperty.Data != null)
                {
                    columnsLabel = ActionItem.GetColumnsLabel(SBControlProperty.Data.DatasetID);
                }
                actionItem.Description = ActionItem.GetDescriptionOfURLLINK(columnsLabel);
            }
            else if (actionItem.IpAction != null && actionItem.IpAction.Value.Equals("RUN_CMD"))
            {
                string columnsLabel = null;
                if (SBControlProperty.Data != null)
                {
                    columnsLabel = ActionItem.GetColumnsLabel(SBControlProperty.Data.DatasetID);
                }
                actionItem.Description = ActionItem.GetDescriptionOfCMD(columnsLabel);
            }

            eventItem.ActionItems.Add(actionItem);
        }
    }
}
