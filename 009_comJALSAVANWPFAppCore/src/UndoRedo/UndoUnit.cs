using System;

namespace com.JALSAVAN.WPF.AppCore.UndoRedo
{
    /// <summary>
    /// One undoable step: the actions that undo, redo and finally release it.
    /// </summary>
    public class UndoUnit
    {
        /// <summary>
        /// name labels the step in the caller's code only.
        /// </summary>
        public UndoUnit(string name, object parameters = null)
        {
            Parameters = parameters;
        }

        public object Parameters { get; set; }

        public Action<UndoUnit> UndoAction { get; set; }
        public Action<UndoUnit> RedoAction { get; set; }
        public Action<UndoUnit> DisposeAction { get; set; }

        public static void Undo(UndoUnit unit)
        {
            if (unit != null && unit.UndoAction != null) unit.UndoAction(unit);
        }

        public static void Redo(UndoUnit unit)
        {
            if (unit != null && unit.RedoAction != null) unit.RedoAction(unit);
        }

        public static void Dispose(UndoUnit unit)
        {
            if (unit != null && unit.DisposeAction != null) unit.DisposeAction(unit);
        }
    }
}
