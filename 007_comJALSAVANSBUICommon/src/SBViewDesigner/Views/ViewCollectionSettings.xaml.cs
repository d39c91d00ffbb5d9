/*
 * Dialog view for editing a list. The caller passes the list, a source of selectable types and an
 * optional IGenerator through InitParameters. Once the view is loaded it binds the list to the
 * "Collection" element and fills the "Types" selector. Add, remove, move-up and move-down commands
 * change the passed list in place and then refresh the items control. Selecting an item shows it
 * in the property grid. OK returns the list as the dialog result, while Cancel returns false and
 * leaves any edits already made to the list.
 */
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;
using System.Windows.Controls;
namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Views
{
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Generated code.")]
    public partial class ViewCollectionSettings : View
    {
        /// <summary>
        /// View model with the four list commands, all handled in thisModel_ExecuteCommand, plus
        /// the values supplied through InitParameters.
        /// </summary>
        private class ThisModel : ModelBase
        {
            public CommandBase cmdMoveUp { get; set; }
            public CommandBase cmdMoveDown { get; set; }
            public CommandBase cmdRemove { get; set; }
            public CommandBase cmdAdd { get; set; }

            public ThisModel()
            {
                cmdMoveUp = new CommandBase(this, "cmdMoveUp");
                cmdMoveDown = new CommandBase(this, "cmdMoveDown");
                cmdRemove = new CommandBase(this, "cmdRemove");
                cmdAdd = new CommandBase(this, "cmdAdd");
            }


            public object Types { get; set; }
            public IGenerator Generator { get; set; }
            public IList Collection { get; set; }
        }

        public ViewCollectionSettings()
        {
            InitializeComponent();
            InitThis();
        }

        public override void Dispose()
        {
            cPropertyGrid.SelectedObject = null;

            base.Dispose();
        }

        /// <summary>
        /// Needs at least two parameters. A collection or generator of the wrong type becomes null
        /// through the as casts. Types is read by the loaded handler, so this has to be called
        /// before that handler fires.
        /// </summary>
        public override void InitParameters(params object[] parameters)
        {
            // [0] : Collection, [1] : Types, [2] : Generator(IGenerator either,, optional)
            var cCollection = parameters[0];
            var cTypes = parameters[1];
            var cGenerator = parameters.Length > 2 ? parameters[2] : null;

            thisModel.Types = cTypes;
            thisModel.Generator = cGenerator as IGenerator;
            thisModel.Collection = cCollection as IList;
        }


        /// <summary>
        /// The model is created first because the ExecuteCommand subscription reaches it through
        /// thisModel.
        /// </summary>
        private void InitThis()
        {
            Model = new ThisModel();
            InItLoaded += ViewCollectionSettings_InItLoaded;
            thisModel.ExecuteCommand += thisModel_ExecuteCommand;
        }

        private void ViewCollectionSettings_InItLoaded(View view, ViewHandler cViewHandler)
        {
            cViewHandler.ExecuteCommand += cViewHandler_ExecuteCommand;
            cViewHandler.cABControls.SelectionChanged += cABControls_SelectionChanged;

            cViewHandler.GetElement("Collection").SetBinding(ItemsControl.ItemsSourceProperty, "Collection");

            cViewHandler.FillSelector("Types", thisModel.Types as IpList);
        }

        // 콤보박스 선택으로 속성변경.
        void cABControls_SelectionChanged(ABControls abControls, ABControl abControl, string key, string display, object value, int selectedIndex)
        {
            // Only the list selection drives the property grid; the Types selection only chooses
            // what Add will insert.
            if (key.Equals("Collection") == true)
            {
                cPropertyGrid.SelectedObject = cViewHandler[key];
            }
        }

        private void thisModel_ExecuteCommand(ModelBase model, CommandBase cb, object parameter)
        {
            if (cb.Equals(thisModel.cmdMoveUp) == true)
            {
                // Moving up removes the item and reinserts it one slot earlier, so an item at
                // index 2 ends at index 1. Index 0, or -1 when the item is not found, changes
                // nothing.
                var cCollectionElement = cViewHandler.GetSelectedItem("Collection");
                int nIndex = thisModel.Collection.IndexOf(cCollectionElement);
                if (nIndex < 1) return;

                thisModel.Collection.Remove(cCollectionElement);
                thisModel.Collection.Insert(--nIndex, cCollectionElement);

                (cViewHandler.GetElement("Collection") as ItemsControl).Items.Refresh();
                return;
            }

            if (cb.Equals(thisModel.cmdMoveDown) == true)
            {
                var cCollectionElement = cViewHandler.GetSelectedItem("Collection");
                int nIndex = thisModel.Collection.IndexOf(cCollectionElement);
                // Guards against both a missing item and the last item. With 4 items, index 3
                // stays where it is and index 1 moves to 2.
                if (nIndex < 0 || nIndex >= thisModel.Collection.Count - 1) return;

                thisModel.Collection.Remove(cCollectionElement);
                thisModel.Collection.Insert(++nIndex, cCollectionElement);

                (cViewHandler.GetElement("Collection") as ItemsControl).Items.Refresh();
                return;
            }

            if (cb.Equals(thisModel.cmdRemove) == true)
            {
                var cCollectionElement = cViewHandler.GetSelectedItem("Collection");
                // Removes the first element equal to the current selection.
                thisModel.Collection.Remove(cCollectionElement);

                (cViewHandler.GetElement("Collection") as ItemsControl).Items.Refresh();
                return;
            }

            if (cb.Equals(thisModel.cmdAdd) == true)
            {
                // Without a generator, the selected Types value itself is added, so repeated
                // clicks add the same object again. With a generator, Generate builds the new
                // element from that value.
                if (thisModel.Generator == null)
                {
                    thisModel.Collection.Add(cViewHandler["Types"]);
                }
                else
                {
                    var cCollectionType = cViewHandler["Types"];
                    thisModel.Collection.Add(thisModel.Generator.Generate(cCollectionType));
                }
                (cViewHandler.GetElement("Collection") as ItemsControl).Items.Refresh();
                return;
            }

        }

        void cViewHandler_ExecuteCommand(ModelBase mb, CommandBase cb, object parameter)
        {
            // Dialog buttons are matched by command name here, while the list commands are matched
            // by reference.
            if (cb.Name.Equals("cmdOK") == true)
            {
                // The result carries the same list object that was edited in place.
                cViewHandler.DialogResult(true, thisModel.Collection);
                return;
            }

            if (cb.Name.Equals("cmdCancel") == true)
            {
                cViewHandler.DialogResult(false);
                return;
            }
        }
        #region Fields

        /// <summary>
        /// Typed access to the base Model, valid once InitThis has assigned a ThisModel.
        /// </summary>
        private ThisModel thisModel { get { return (ThisModel)Model; } }
        #endregion
    }
}
