/*
 * Keeps track of one container's design elements and which of them are selected, wrapping each in
 * a DsnElement whose adorner supplies move and resize thumbs. SelectedChanged callbacks keep
 * SelectionElements up to date. SelectionChanged is raised afterwards, but not during bulk
 * operations and not when the set matches the last one reported. Drag starts and completions are
 * relayed through DsnChangedComplated; after SetUndoManager, sizes and positions are snapshotted
 * at drag start, compared at drag end, and an undo unit is recorded for the elements that changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    using System.Windows.Input;
    using com.JALSAVAN.WPF.AppCore.UndoRedo;
    using System.Windows.Controls.Primitives;
    class SelectionManager
    {
        #region Event
        public delegate void SelectionChangedHandler(IEnumerable<UIElement> elements);
        private SelectionChangedHandler _SelectionChanged;
        /// <summary>
        /// 선택 항목 변경 이벤트
        /// </summary>
        public event SelectionChangedHandler SelectionChanged
        {
            // The custom accessors keep delegates in private fields so the class can test them for
            // null and invoke them directly.
            add { _SelectionChanged = (SelectionChangedHandler)Delegate.Combine(_SelectionChanged, value); }
            remove { _SelectionChanged = (SelectionChangedHandler)Delegate.Remove(_SelectionChanged, value); }
        }

        private MouseButtonEventHandler _DsnElementPointClick;
        /// <summary>
        /// 요소에 대해 포인트 클릭했을시
        /// </summary>
        public event MouseButtonEventHandler DsnElementPointClick
        {
            add { _DsnElementPointClick = (MouseButtonEventHandler)Delegate.Combine(_DsnElementPointClick, value); }
            remove { _DsnElementPointClick = (MouseButtonEventHandler)Delegate.Remove(_DsnElementPointClick, value); }
        }

        public enum emChangedType { ThumbDragStart, ThumbDragComplate };
        public delegate void DsnChangedComplatedHandler(emChangedType changedType, IEnumerable<UIElement> elements);
        private DsnChangedComplatedHandler _DsnChangedComplated;
        /// <summary>
        /// 드래그 시작 완료시
        /// </summary>
        public event DsnChangedComplatedHandler DsnChangedComplated
        {
            add { _DsnChangedComplated = (DsnChangedComplatedHandler)Delegate.Combine(_DsnChangedComplated, value); }
            remove { _DsnChangedComplated = (DsnChangedComplatedHandler)Delegate.Remove(_DsnChangedComplated, value); }
        }

        #endregion
        /// <summary>
        /// 선택관리 메니저 초기화
        /// </summary>
        /// <param name="mainElement"></param>
        public SelectionManager(UIElement mainElement)
        {
            this.mainElement = mainElement;
            Initialize();
        }

        #region Variables
        private UIElement mainElement;
        /// <summary>
        /// DsnElements holds every registered element; SelectionElements holds the selected subset
        /// in the order selected, and its first entry becomes the reference element.
        /// </summary>
        private List<DsnElement> DsnElements;
        private List<DsnElement> SelectionElements;
        /// <summary>
        /// True while Selection or SelectionClear changes several elements, so SelectionChanged is
        /// not raised per element; those methods raise it once at the end.
        /// </summary>
        private bool isBusySelection = false;
        private UndoManager UndoManager = null;
        #endregion

        /// <summary>
        /// 선택 관리 초기화
        /// </summary>
        public void Initialize()
        {
            // Replaces both lists, so calling it again drops every registration.
            DsnElements = new List<DsnElement>();
            SelectionElements = new List<DsnElement>();
        }

        /// <summary>
        /// 선택 항목 추가시
        /// </summary>
        /// <param name="el"></param>
        public DsnElement AddElement(UIElement el)
        {
            // There is no duplicate check here. Registering the same element twice makes
            // GetDsnElement's SingleOrDefault throw for it, which is why callers test
            // ContainElement first.
            DsnElement info = new DsnElement(el);
            info.ThumbMoved += new DsnElement.DsnElementThumbMovedHandler(dsnElement_ThumbMoved);
            info.adorner.ThumbDragStart += new ThumbDragStartedHandler(SelectionManager_ThumbDragStart);
            info.adorner.ThumbDragCompleted += new ThumbDragCompletedHandler(SelectionManager_ThumbDragCompleted);
            info.adorner.MoveThumbDragStarted += new MoveThumbDragStartedHandler(SelectionManager_MoveThumbDragStarted);
            info.adorner.MoveThumbDragCompleted += new MoveThumbDragCompletedHandler(SelectionManager_MoveThumbDragCompleted);
            info.SelectedChanged += new DsnElement.SelectedChangedHandler(dsnElement_SelectedChanged);
            info.ChildElementSelected += new DsnElement.ChildElementSelectedHandler(dsnElement_ChildElementSelected);
            info.PointClick += new MouseButtonEventHandler(dsnElement_PointClick);
            DsnElements.Add(info);
            return info;
        }
     
        /// <summary>
        /// 포인트 클릭시
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void dsnElement_PointClick(object sender, MouseButtonEventArgs e)
        {
            if (_DsnElementPointClick != null)
                _DsnElementPointClick(sender, e);
        }
        /// <summary>
        /// 항목 제거시
        /// </summary>
        /// <param name="el"></param>
        public void RemoveElement(UIElement el)
        {
            DsnElement dsnElement = GetDsnElement(el);
            if (dsnElement == null) return;
            // The element is deselected before removal so it also leaves SelectionElements.
            UnSelection(el);
            DsnElements.Remove(dsnElement);
        }

        /// <summary>
        /// 선택 항목 변경시
        /// </summary>
        /// <param name="selectionType"></param>
        /// <param name="elements"></param>
        public void Selection(SelectionType selectionType, IEnumerable<UIElement> elements)
        {
            isBusySelection = true;
            DsnElement Delement;

            // The current selection is cleared first when adding without Control alone held, or
            // when removing with Control alone held. In both cases the given elements are then
            // marked selected.
            if (selectionType == SelectionType.Add && Keyboard.Modifiers != ModifierKeys.Control
                || selectionType == SelectionType.Remove && Keyboard.Modifiers == ModifierKeys.Control)
            {
                // Copied because deselecting removes entries from SelectionElements during the
                // loop.
                foreach (UIElement el in this.GetSelectionElements().ToArray())
                {
                    Delement = GetDsnElement(el);

                    Delement.Selected = false;

                }
            }

            DsnElement element;
            foreach (UIElement el in elements)
            {
                element = GetDsnElement(el);
                element.Selected = true;
            }

            // The busy flag suppressed per-element events; one SelectionChanged with the final set
            // follows.
            isBusySelection = false;
            RaiseEventSelectionChanged(SelectionElements.Select(s => s.element));

        }

        /// <summary>
        /// 선택 해제
        /// </summary>
        /// <param name="element"></param>
        public void UnSelection(UIElement element)
        {
            var del = GetDsnElement(element);
            del.Selected = false;
        }

        /// <summary>
        /// 선택 맴버 전체 제거
        /// </summary>
        public void SelectionClear()
        {
            // The selection is copied because deselecting changes the list; with nothing selected,
            // the method returns without raising an event.
            var Delements = SelectionElements.ToArray();
            if (Delements.Count() < 1) return;

            isBusySelection = true;
            foreach (DsnElement delement in Delements)
            {
                // A nested panel clears its own selection before the panel itself is deselected.
                if (delement.element is IDsnPanel)
                {
                    ((IDsnPanel)delement.element).SelectionClear();
                }
                delement.Selected = false;
            }
            // The list is emptied outright after the loop, and null is reported as the new
            // selection.
            SelectionElements.Clear();
            isBusySelection = false;
            RaiseEventSelectionChanged(null);
        }


        /// <summary>
        /// 선택항목 가져오기
        /// </summary>
        /// <returns></returns>
        public IEnumerable<UIElement> GetSelectionElements()
        {
            // Deferred query, so it reflects SelectionElements when enumerated; code that changes
            // the selection while iterating copies it first, as Selection does.
            return from s in SelectionElements select s.element;
        }

        /// <summary>
        /// 전체 선택 항목 가져오기
        /// </summary>
        /// <returns></returns>
        public IEnumerable<UIElement> GetAllElements()
        {
            return from s in DsnElements select s.element;
        }
        public List<DsnElement> GetAllDsnElements()
        {
            // Returns the live list, not a copy.
            return this.DsnElements;
        }
        /// <summary>
        /// DesignElement의 엘리멘트 포함 여부
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public bool ContainElement(UIElement el)
        {
            return this.GetAllElements().Contains(el);
        }

        /// <summary>
        /// 기준 선택 항목 가져오기
        /// </summary>
        public UIElement GetReferenceElement()
        {
            // The reference element is the selected one flagged IsReferenceElement; null when
            // there is none.
            DsnElement el = this.SelectionElements.Where(e => e.IsReferenceElement).FirstOrDefault();

            if (el == null) return null;
            return el.element;
        }

        /// <summary>
        /// Undo 등록
        /// </summary>
        /// <param name="undoManager"></param>
        public void SetUndoManager(UndoManager undoManager)
        {
            // From here on, every drag start and completion relayed through DsnChangedComplated
            // also reaches the undo recorder below.
            this.UndoManager = undoManager;
            this.DsnChangedComplated += new DsnChangedComplatedHandler(SelectionManager_DsnChangedComplated);
        }
        public class DragChangedItem
        {
            public UIElement el { get; set; }
            public Size size { get; set; }
            public Point point { get; set; }
        }
        /// <summary>
        /// Snapshot taken at drag start and compared at drag completion.
        /// </summary>
        private List<DragChangedItem> tmpListDragStart;
        void SelectionManager_DsnChangedComplated(emChangedType changedType, IEnumerable<UIElement> elements)
        {
            if (changedType == emChangedType.ThumbDragStart)
            {
                tmpListDragStart = new List<DragChangedItem>();
                foreach (UIElement el in elements)
                {
                    // Each selected element must implement IDsnControl or the cast throws. Width,
                    // Height, Left and Top are captured.
                    IDsnProperty dsnProperty = ((IDsnControl)el).DsnProperty;
                    DragChangedItem item = new DragChangedItem();
                    item.el = el;
                    item.size = new Size(dsnProperty.Width, dsnProperty.Height); ;
                    item.point = new Point((double)dsnProperty.Left, (double)dsnProperty.Top);
                    tmpListDragStart.Add(item);
                }
            }
            else if (changedType == emChangedType.ThumbDragComplate)
            {


                List<DragChangedItem> tmpListDragComplate = new List<DragChangedItem>();
                foreach (UIElement el in elements)
                {
                    IDsnProperty dsnProperty = ((IDsnControl)el).DsnProperty;
                    DragChangedItem item = new DragChangedItem();
                    item.el = el;
                    item.size = new Size(dsnProperty.Width, dsnProperty.Height); ;
                    item.point = new Point((double)dsnProperty.Left, (double)dsnProperty.Top);
                    tmpListDragComplate.Add(item);
                }

                List<DragChangedItem> listDragStart = new List<DragChangedItem>();
                List<DragChangedItem> listDragComplate = new List<DragChangedItem>();
                try
                {
                    // Start and completion snapshots are paired by index, so the selection must be
                    // the same and in the same order at both events. Any exception, such as a
                    // shorter completion list, abandons the undo record without adding anything.
                    for (int i = 0; i < this.tmpListDragStart.Count; ++i)
                    {
                        DragChangedItem NewItem = this.tmpListDragStart[i];
                        DragChangedItem OldItem = tmpListDragComplate[i];
                        // Pairs that TypeHelper.PropertyInfo.EqualsValue reports as equal are
                        // dropped. Example: an element whose Left goes from 10 to 30 keeps its
                        // pair, while an unmoved element is skipped; if no pair differs, no unit
                        // is added.
                        if (!TypeHelper.PropertyInfo.EqualsValue(NewItem, OldItem))
                        {
                            listDragStart.Add(NewItem);
                            listDragComplate.Add(OldItem);
                        }
                    }
                }
                catch
                {
                    return;
                }

                this.tmpListDragStart.Clear();
                tmpListDragComplate.Clear();
                if (listDragStart.Count < 1) return;

                // Parameters holds the start array at index 0 and the completion array at index 1.
                // Undo reapplies the start values and redo reapplies the completion values.
                UndoUnit _UndoUnit = new UndoUnit("Element Size Changed", new object[] { listDragStart.ToArray(), listDragComplate.ToArray() });
                _UndoUnit.UndoAction = (undoUnit) =>
{
    foreach (DragChangedItem item in ((object[])_UndoUnit.Parameters)[0] as IList<DragChangedItem>)
    {
        IDsnProperty dsnProperty = ((IDsnControl)item.el).DsnProperty;
        dsnProperty.Width = item.size.Width;
        dsnProperty.Height = item.size.Height;
        dsnProperty.Left = item.point.X;
        dsnProperty.Top = item.point.Y;
    }
};
                _UndoUnit.RedoAction = (undoUnit) =>
{
    foreach (DragChangedItem item in ((object[])_UndoUnit.Parameters)[1] as IList<DragChangedItem>)
    {
        IDsnProperty dsnProperty = ((IDsnControl)item.el).DsnProperty;
        dsnProperty.Width = item.size.Width;
        dsnProperty.Height = item.size.Height;
        dsnProperty.Left = item.point.X;
        dsnProperty.Top = item.point.Y;
    }
};

                // This handler is subscribed only in SetUndoManager, so UndoManager has been set
                // by the time it runs.
                UndoManager.AddUnit(_UndoUnit);

            }
        }
        #region 내부 함수

        /// <summary>
        /// 관리항목 가져오기
        /// </summary>
        /// <param name="el"></param>
        /// <returns></returns>
        public DsnElement GetDsnElement(UIElement el)
        {
            // Returns null for an element that was never registered.
            if (DsnElements.Count < 1) return null;
            return DsnElements.SingleOrDefault(p => p.element == el);

        }
        #endregion

        #region DsnElement 이벤트


        /// <summary>
        /// Thumb드래그 이동시
        /// </summary>
        /// <param name="el"></param>
        /// <param name="thumbType"></param>
        /// <param name="e"></param>
        void dsnElement_ThumbMoved(UIElement el, emThumbType thumbType, System.Windows.Controls.Primitives.DragDeltaEventArgs e)
        {
            // The thumb's drag delta is mapped through the element's render transform before
            // snapping. Example: under a 90° rotation, a horizontal change of 5 becomes a vertical
            // change of 5.
            Matrix m = el.RenderTransform.Value;

            Vector p = m.Transform(new Vector(e.HorizontalChange, e.VerticalChange));
            double x = UIDesignerHelper.SnapToGrid(p.X);
            double y = UIDesignerHelper.SnapToGrid(p.Y);
            // If both snapped components are zero, nothing moves. Otherwise every selected adorner
            // gets the same offset, so the selection moves as a group.
            if (x.Equals(0) && y.Equals(0)) return;
            foreach (DsnElement info in SelectionElements)
            info.adorner.ThumbArrange(thumbType, x, y);
        }

        /// <summary>
        /// ThumbDragStart이벤트
        /// </summary>
        /// <param name="el"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SelectionManager_ThumbDragStart(UIElement el, object sender, System.Windows.Controls.Primitives.DragStartedEventArgs e)
        {
            // Resize-thumb drags report the current selection at start and at completion.
            if (_DsnChangedComplated != null)
                _DsnChangedComplated(emChangedType.ThumbDragStart, this.GetSelectionElements());

        }
        /// <summary>
        /// ThumbDragCompleted
        /// </summary>
        /// <param name="el"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void SelectionManager_ThumbDragCompleted(UIElement el, object sender, System.Windows.Controls.Primitives.DragCompletedEventArgs e)
        {
            if (_DsnChangedComplated != null)
                _DsnChangedComplated(emChangedType.ThumbDragComplate, this.GetSelectionElements());
        }
        /// <summary>
        /// 이동 시작
        /// </summary>
        /// <param name="el"></param>
        /// <param name="e"></param>
        void SelectionManager_MoveThumbDragStarted(UIElement el, DragStartedEventArgs e)
        {
            // For a move-thumb drag, every selected adorner is told first, then listeners get the
            // start event with the selection.
            foreach (DsnElement info in SelectionElements)
                info.adorner.OnMoveThumbDragStarted();

            if (_DsnChangedComplated != null)
                _DsnChangedComplated(emChangedType.ThumbDragStart, this.GetSelectionElements());
        }

        /// <summary>
        /// 이동 종료
        /// </summary>
        /// <param name="el"></param>
        /// <param name="e"></param>
        void SelectionManager_MoveThumbDragCompleted(UIElement el, DragCompletedEventArgs e)
        {
            foreach (DsnElement info in SelectionElements)
                info.adorner.OnMoveThumbDragCompleted();

            if (_DsnChangedComplated != null)
                _DsnChangedComplated(emChangedType.ThumbDragComplate, this.GetSelectionElements());
        }

        /// <summary>
        /// 선택 항목 변경시
        /// </summary>
        /// <param name="dsnElement"></param>
        /// <param name="el"></param>
        /// <param name="isSelected"></param>
        void dsnElement_SelectedChanged(DsnElement dsnElement, UIElement el, bool isSelected)
        {
            // A newly selected element is appended, so SelectionElements keeps selection order.
            if (isSelected)
                SelectionElements.Add(dsnElement);
            else
            {
                if (el is IDsnPanel)
                {
                    ((IDsnPanel)el).SelectionClear();
                    SelectionElements.Remove(dsnElement);
                }
                else SelectionElements.Remove(dsnElement);
            }
            // With more than one element selected, the first one selected is flagged as the
            // reference element. Example: selecting A then B makes A the reference.
            if (SelectionElements.Count > 1)
            {
                SelectionElements[0].IsReferenceElement = true;
            }

            this.RaiseEventSelectionChanged(this.GetSelectionElements());
        }

        /// <summary>
        /// Selections made inside a nested panel are forwarded as they are.
        /// </summary>
        void dsnElement_ChildElementSelected(IEnumerable<UIElement> elements)
        {
            this.RaiseEventSelectionChanged(elements);
        }

        void RaiseEventSelectionChanged(IEnumerable<UIElement> elements)
        {
            // Skipped while busy or when no one is subscribed, and also when the new set equals
            // the last one reported according to TypeHelper.EqualsArray.
            if (!isBusySelection && _SelectionChanged != null)
            {
                if (TypeHelper.EqualsArray(elements, this.selectionElements)) return;


                // A copy is stored so later list changes don't alter the base for the next
                // comparison.
                this.selectionElements = elements == null ? elements : elements.ToArray();

                _SelectionChanged(elements);
            }
        }
        /// <summary>
        /// The last selection reported to listeners; its name differs from SelectionElements only
        /// in case.
        /// </summary>
        IEnumerable<UIElement> selectionElements = null;
        #endregion
    }
}
