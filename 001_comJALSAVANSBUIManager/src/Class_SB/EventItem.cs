/*
 * Models one event in the editor together with its list of ActionItems. cmdAdd creates an item of
 * the chosen type, sets the event name as its trigger, gives URL_LINK and RUN_CMD items a
 * description, and appends the item. Each item made through CreateActionItem is wired so that any
 * command it raises removes it from the list. GetSBActions turns the list into SBActions for
 * saving.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.Class;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.SB.UI.Manager.Class_SB;
using System;
namespace com.JALSAVAN.SB.UI.Manager.Class_SB
{
    public class EventItem : ModelBase
    {
        private struct Variables { internal string EventName; }
        private Variables variables = new Variables();

        public CommandBase cmdAdd { get; set; }

        /// <summary>
        /// Items should come from CreateActionItem so that their remove command is wired.
        /// </summary>
        public ObservableCollection<ActionItem> ActionItems { get; set; }

        /// <summary>
        /// Returns the action type list cached by SBActionHelperManager, the same instance on every
        /// call after the first load.
        /// </summary>
        public IpList IpActions
        {
            get
            {
                return SBActionHelperManager.GetIpActions();
            }
        }

        /// <summary>
        /// The type used by the next cmdAdd; while it is null, cmdAdd does nothing.
        /// </summary>
        public ItemPairs IpAction { get; set; }

        /// <summary>
        /// When set, new URL_LINK and RUN_CMD descriptions list this dataset's columns; when null,
        /// the column line is left out.
        /// </summary>
        public string DatasetID { get; set; }

        public EventItem()
        {
            this.cmdAdd = new CommandBase(this, "cmdAdd");
            this.ActionItems = new ObservableCollection<ActionItem>();
            this.ExecuteCommand += new ExecuteCommandHandler(EventItem_ExecuteCommand);
        }

        private void EventItem_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            // Matches the command by instance, not by name.
            if (cb.Equals(this.cmdAdd) && this.IpAction != null)
            {
                var actionItem = this.CreateActionItem();
                actionItem.IpAction = this.IpAction;
                // The trigger is copied when the item is added, so a later EventName change does
                // not update existing items.
                actionItem.Trigger = this.EventName;

                // Action types other than these two get no description.
                if (actionItem.IpAction.Value.Equals("URL_LINK"))
                {
                    var columnsLabel = default(string);
                    if (this.DatasetID != null) columnsLabel = ActionItem.GetColumnsLabel(this.DatasetID);

                    actionItem.Description = ActionItem.GetDescriptionOfURLLINK(columnsLabel);
                }
                else if (actionItem.IpAction.Value.Equals("RUN_CMD"))
                {
                    var columnsLabel = default(string);
                    if (this.DatasetID != null) columnsLabel = ActionItem.GetColumnsLabel(this.DatasetID);

                    actionItem.Description = ActionItem.GetDescriptionOfCMD(columnsLabel);
                }

                this.ActionItems.Add(actionItem);
            }
        }

        public ActionItem CreateActionItem()
        {
            var item = new ActionItem();
            // The handler removes the item for any command it raises; cmdRemove is the only
            // command the item creates itself.
            item.ExecuteCommand += new ExecuteCommandHandler(actionItem_ExecuteCommand);
            return item;
        }

        private void actionItem_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            this.ActionItems.Remove(model as ActionItem);
        }

        public string EventName
        { get { return this.variables.EventName; } set { this.variables.EventName = value; base.NotifyPropertyChanged("EventName"); } }

        /// <summary>
        /// Keeps the order of ActionItems and skips items that have no type; an empty list gives an
        /// empty collection.
        /// </summary>
        public Collection<SBAction> GetSBActions()
        {
            var actions = new Collection<SBAction>();

            SBAction action;
            foreach (var item in this.ActionItems)
            {
                action = item.GetSBAction();
                if (action != null) actions.Add(action);
            }

            return actions;
        }
    }
}
