/*
 * An ItemsControl that lays its items out on a Canvas and keeps them as UIElements in an
 * ObservableCollection, which Dsn_GroupCanvas binds to ItemsSource once its bindings are applied.
 * Setting IsDesignMode to true creates a SelectionManager and registers the existing items.
 * SelectionPoint, SelectionClear, GetSelectionElements and SetUndoManager use that manager without
 * a null check, so they need design mode turned on first. Other methods remove items, find the
 * items under a point, and move items to the top-left and size the control to them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using com.JALSAVAN.WPF.AppCore.Class;
using System.Windows.Input;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class GroupCanvas : ItemsControl, IDsnPanel, IDsnElement, IDisposable
    {
        // 선택 매니저
        SelectionManager selectionManager;

        // 요소 컬렉션
        public ObservableCollection<UIElement> ItemCollection;

        #region IDsnPanel 멤버

        public IDsnProperty DsnProperty
        {
            get;
            set;
        }

        public Dsn_GroupCanvas DsnPropertyEx
        {
            get { return this.DsnProperty as Dsn_GroupCanvas; }
        }

        #endregion

        #region 생성자

        public GroupCanvas()
        {
            // 속성 설정
            this.DsnProperty = new Dsn_GroupCanvas(this);

            // 아이템 컬렉션 설정
            ItemCollection = new ObservableCollection<UIElement>();
            // Once bindings are applied, this lets the ItemsControl show whatever is added to
            // ItemCollection.
            this.DsnPropertyEx.ItemsSource = ItemCollection;

            // 템플릿 설정
            FrameworkElementFactory itemsPanelTemplate = new FrameworkElementFactory(typeof(Canvas));
            // IsItemsHost makes this Canvas the panel that holds the generated items, so
            // Canvas.Left and Canvas.Top on each element place it.
            itemsPanelTemplate.SetValue(Canvas.IsItemsHostProperty, true);
            itemsPanelTemplate.SetValue(Canvas.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            itemsPanelTemplate.SetValue(Canvas.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            ItemsPanelTemplate templete = new ItemsPanelTemplate();
            templete.VisualTree = itemsPanelTemplate;
            this.ItemsPanel = templete;
        }
        #endregion

        public void Dispose()
        {

        }

        private bool _IsDesignMode;
        public bool IsDesignMode
        {
            get
            {
                return _IsDesignMode;
            }
            set
            {
                _IsDesignMode = value;

                // Only true builds a manager. Setting true again replaces it and hooks the handler
                // on the new one. Setting false keeps the old manager, so RemoveElement still
                // reaches it.
                if (value == true)
                {
                    selectionManager = new SelectionManager(this);
                    // Each item is cast to FrameworkElement, so an item of another type throws
                    // here. ContainElement keeps an element from being registered twice.
                    foreach (FrameworkElement ele in this.Items)
                    {
                        if (!selectionManager.ContainElement(ele))
                        {
                            selectionManager.AddElement(ele);
                        }
                    }

                    selectionManager.DsnChangedComplated += new SelectionManager.DsnChangedComplatedHandler(selectionManager_DsnChangedComplated);
                }
            }
        }

        void selectionManager_DsnChangedComplated(SelectionManager.emChangedType changedType, IEnumerable<UIElement> elements)
        {
        }

        #region Public Method

        public void AddElement(UIElement el)
        {
            el.SnapsToDevicePixels = true;
            this.ItemCollection.Add(el);
            // Outside design mode the element only joins the collection. In design mode it is also
            // registered, and its adorner is given this panel's adorner layer.
            if (IsDesignMode == false)
                return;

            DsnElement dsnEl = this.selectionManager.AddElement(el);
            dsnEl.adorner.SetAdornerLayer(this);
        }

        public void RemoveElement(UIElement el, bool bDispose)
        {
            this.ItemCollection.Remove(el);
            if (selectionManager != null)
            {
                this.selectionManager.RemoveElement(el);
            }

            // Disposal runs only when bDispose is true and the element is an IDsnControl.
            // Otherwise the element is only detached.
            if (bDispose == true)
            {
                if (el is IDsnControl)
                {
                    DisposeHelper.RecursiveDispose(el);
                }
            }
        }

        public IEnumerable<UIElement> GetAllElements()
        {
            return ItemCollection;
        }

        // 마우스에 의한 점선택
        public void SelectionPoint(Point point)
        {
            IEnumerable<UIElement> elements = GetElementsByPoint(point);

            List<UIElement> sel = new List<UIElement>();
            // A click on empty space clears the selection.
            if (elements.Count() < 1)
            {
                selectionManager.SelectionClear();
                return;
            }
            // Takes the last match in item order. For example, if the point is inside A and C of
            // items A, B, C, then C is picked.
            sel.Add(elements.ElementAt(elements.Count() - 1));
            // The test is exact equality, so Ctrl alone adds to the selection, while Ctrl+Shift or
            // no modifier replaces it.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                selectionManager.SelectionClear();
            }
            selectionManager.Selection(SelectionType.Add, sel);
        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return this.selectionManager.GetSelectionElements();
        }
        #endregion

        #region Private Method

        private IEnumerable<UIElement> GetElementsByPoint(Point point)
        {
            List<UIElement> sel = new List<UIElement>();
            foreach (FrameworkElement ele in this.Items)
            {
                // Bounds come from the element's origin translated into this panel plus its
                // ActualWidth and ActualHeight. Margins are not included.
                Point posEle = ele.TranslatePoint(new Point(0.0d, 0.0d), this);
                Size size = new Size(ele.ActualWidth, ele.ActualHeight);
                Rect rt = new Rect(posEle.X, posEle.Y, size.Width, size.Height);
                if (rt.Contains(point) == true)
                {
                    sel.Add(ele);
                }
            }
            return sel;
        }
        #endregion

        public void SelectionClear()
        {
            selectionManager.SelectionClear();
        }

        public void RemoveAll(bool bDispose)
        {
            // ToArray takes a snapshot, because RemoveElement changes ItemCollection while the
            // loop runs.
            foreach (UIElement el in GetAllElements().ToArray())
            {
                RemoveElement(el, bDispose);
            }
        }

        public IDsnPanel GetDsnContainer()
        {
            return this;
        }

        #region Public Method

        /// <summary>
        /// 전체 컨트롤을 좌상단으로 붙가하고 크기를 조정한다.
        /// </summary>
        public void FitSize()
        {
            IEnumerable<FrameworkElement> elements = this.Items.Cast<FrameworkElement>();
            if (elements.Count() > 0)
            {
                // moveX and moveY are the smallest Canvas.Left and Canvas.Top among the items.
                double moveX = elements.OrderBy(p => Canvas.GetLeft(p)).Select(p => Canvas.GetLeft(p)).First();
                double moveY = elements.OrderBy(p => Canvas.GetTop(p)).Select(p => Canvas.GetTop(p)).First();

                // The extreme elements are chosen before the shift, but the size is read after it.
                // Example: lefts 30 and 80, widths 100 and 40, no margins. moveX is 30, the first
                // element wins (130 beats 120), and after the shift Width is 0+100=100.
                FrameworkElement rightDown1 = elements.OrderByDescending(p => Canvas.GetLeft(p) + p.ActualWidth + p.Margin.Left + p.Margin.Right).First();
                FrameworkElement rightDown2 = elements.OrderByDescending(p => Canvas.GetTop(p) + p.ActualHeight + p.Margin.Top + p.Margin.Bottom).First();

                foreach (FrameworkElement ele in this.Items)
                {
                    Canvas.SetLeft(ele, Canvas.GetLeft(ele) - moveX);
                    Canvas.SetTop(ele, Canvas.GetTop(ele) - moveY);
                }

                this.DsnProperty.Width = Canvas.GetLeft(rightDown1) + rightDown1.ActualWidth + rightDown1.Margin.Left + rightDown1.Margin.Right;
                this.DsnProperty.Height = Canvas.GetTop(rightDown2) + rightDown2.ActualHeight + rightDown2.Margin.Top + rightDown2.Margin.Bottom;
            }
        }

        #endregion

        public void SetUndoManager(AppCore.UndoRedo.UndoManager undoManager)
        {
            // Needs a manager, that is, IsDesignMode set to true earlier.
            this.selectionManager.SetUndoManager(undoManager);
        }
    }
}
