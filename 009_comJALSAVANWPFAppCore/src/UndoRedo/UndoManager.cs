/*
 * Keeps undo and redo history as two ObservableCollections used as stacks, with the last item as
 * the top. AddUnit pushes a new unit, drops the oldest once UndoLimit is reached, and clears redo.
 * Undo and Redo move units between the collections after calling the matching static UndoUnit
 * method. Every change to either collection raises CanUndo or CanRedo so bound commands refresh.
 */
using System.Collections.ObjectModel;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.UndoRedo
{
    /// <summary>
    /// Undo/Redo 내역을 관리함
    /// </summary>
    public class UndoManager : NotifyBase
    {
        public ObservableCollection<UndoUnit> UndoHistory { get; set; }

        public ObservableCollection<UndoUnit> RedoHistory { get; set; }

        public bool CanUndo { get { return UndoHistory.Count > 0; } }
        public bool CanRedo { get { return RedoHistory.Count > 0; } }

        /// <summary>
        /// 최대 Undo셋 유지개수
        /// </summary>
        public int UndoLimit { get; set; }


        /// <summary>
        /// UnodManafer를 초기화함
        /// </summary>
        public UndoManager(int undoLimit = 30)
        {
            UndoHistory = new ObservableCollection<UndoUnit>();
            RedoHistory = new ObservableCollection<UndoUnit>();

            UndoHistory.CollectionChanged += UndoHistory_CollectionChanged;
            RedoHistory.CollectionChanged += RedoHistory_CollectionChanged;

            UndoLimit = undoLimit;
        }

        void UndoHistory_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged("CanUndo");
        }

        void RedoHistory_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged("CanRedo");
        }

        /// <summary>
        /// UndoUnit을 추가함
        /// </summary>
        /// <param name="unit"></param>
        public void AddUnit(UndoUnit unit)
        {
            // Example with the default limit of 30: adding a 31st unit first disposes and removes
            // index 0, so the count stays at 30, and IsOverflow records that the oldest history
            // has been lost.
            if (UndoHistory.Count >= UndoLimit)
            {
                IsOverflow = true;
                UndoUnit toRemove = UndoHistory.First();
                UndoUnit.Dispose(toRemove);
                UndoHistory.Remove(toRemove);
            }
 
            UndoHistory.Add(unit);

            // A new action makes the undone units unreachable, so redo history is discarded.
            RedoHistory.Clear();
        }

        public void Clear()
        {
            foreach (var unit in UndoHistory)
            {
                UndoUnit.Dispose(unit);
            }

            UndoHistory.Clear();
            RedoHistory.Clear();

            IsOverflow = false;
        }
        /// <summary>
        /// Undo 합니다
        /// </summary>
        /// <param name="undoCount">Undo 할 갯수</param>
        public void Undo(int undoCount = 1)
        {
            // Stops early when the history runs out, so Undo(5) with 2 units undoes only 2; a
            // count of 0 or less does nothing.
            for (int idx = 0; idx < undoCount; idx++)
            {
                if (!CanUndo)
                    return;

                UndoUnit unit = UndoHistory[UndoHistory.Count - 1];

                // UndoUnit.Undo runs before the unit moves, so the unit ends on top of RedoHistory
                // and the next Redo replays it first.
                UndoUnit.Undo(unit);

                UndoHistory.Remove(unit);
                RedoHistory.Add(unit);
            }            
        }

        /// <summary>
        /// Redo 합니다
        /// </summary>
        /// <param name="redoCount">Redo 할 갯수</param>
        public void Redo(int redoCount = 1)
        {
            for (int idx = 0; idx < redoCount; idx++)
            {
                if (!CanRedo)
                    return;

                UndoUnit unit = RedoHistory[RedoHistory.Count - 1];
                UndoUnit.Redo(unit);

                RedoHistory.Remove(unit);
                UndoHistory.Add(unit);
            }              
        }

        public bool IsOverflow { get; set; }


    }
}
