/*
 * Designer container that lays its child elements out in a UniformGrid whose Columns and Rows come
 * from a companion property object, Dsn_GroupUniformGrid. Children are held in ItemCollection,
 * which becomes that object's ItemsSource; its ApplyBindings binds the control's ItemsSource back
 * to it. Setting IsDesignMode to true creates a SelectionManager and registers every current item,
 * and AddElement then registers each new child. SelectionPoint, SelectionClear,
 * GetSelectionElements and SetUndoManager use the manager without a null check, so they need
 * design mode to have been switched on first.
 */
namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Linq;
    using com.JALSAVAN.WPF.AppCore.Attributes;
    using System.Collections;
    using System.ComponentModel;
    using com.JALSAVAN.WPF.AppCore.Class;
    using com.JALSAVAN.WPF.AppCore.UndoRedo;
    using System.Windows.Controls.WpfPropertyGrid;
    using System.Windows.Media;

    public class GroupUniformGrid : ItemsControl, IDsnPanel, IDsnElement, IDisposable
    {
        #region Variables
        /// <summary>
        /// Stays null until IsDesignMode is set to true.
        /// </summary>
        private SelectionManager selectionManager = null;
        #endregion

        public IDsnProperty DsnProperty { get; set; }
        /// <summary>
        /// Typed view of DsnProperty; it is null if DsnProperty holds any other kind of object.
        /// </summary>
        public Dsn_GroupUniformGrid DsnPropertyEx { get { return DsnProperty as Dsn_GroupUniformGrid; } }

        /// <summary>
        /// 그룹 그리드 초기화
        /// </summary>
        public GroupUniformGrid()
            : base()
        {
            this.DsnProperty = new Dsn_GroupUniformGrid(this);

            // The collection is created before the property object's ItemsSource is pointed at it,
            // so the grid's items and the designer's property share one collection.
            ItemCollection = new ObservableCollection<UIElement>();

            this.DsnPropertyEx.ItemsSource = this.ItemCollection;

            // Builds the items panel in code: a stretched UniformGrid marked as the items host,
            // with Columns and Rows bound to the property object. Editing those values re-lays out
            // the children, starting from 2 by 2.
            FrameworkElementFactory fac = new FrameworkElementFactory(typeof(UniformGrid));
            fac.SetValue(UniformGrid.IsItemsHostProperty, true);
            fac.SetValue(UniformGrid.VerticalAlignmentProperty, VerticalAlignment.Stretch);
            fac.SetValue(UniformGrid.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            fac.SetBinding(UniformGrid.ColumnsProperty, new DsnBinding(this.DsnPropertyEx, "Columns"));
            fac.SetBinding(UniformGrid.RowsProperty, new DsnBinding(this.DsnPropertyEx, "Rows"));
            ItemsPanelTemplate t = new ItemsPanelTemplate();
            t.VisualTree = fac;

            this.ItemsPanel = t;

        }
        public void Dispose()
        {
            
        }

        private bool _IsDesignMode;
        public bool IsDesignMode
        {
            get { return _IsDesignMode; }
            set
            {
                _IsDesignMode = value;
                // Each true assignment creates a new manager and registers every current item.
                // Assigning false only stores the flag and leaves any existing manager in place.
                if (value)
                {
                    this.selectionManager = new SelectionManager(this);
                    // The loop casts each item to FrameworkElement, so every item must be one.
                    foreach (FrameworkElement el in this.Items)
                    {
                        if (!this.selectionManager.ContainElement(el))
                            this.selectionManager.AddElement(el);
                    }
                    this.selectionManager.DsnChangedComplated += new SelectionManager.DsnChangedComplatedHandler(selectionManager_DsnChangedComplated);

                }

            }

        }

        void selectionManager_DsnChangedComplated(SelectionManager.emChangedType changedType, IEnumerable<UIElement> elements)
        {

        }
        #region IDsnPanel 멤버

        public void AddElement(UIElement el)
        {
            el.SnapsToDevicePixels = true;
            this.ItemCollection.Add(el);
            // Outside design mode the element is only added to the collection and is not
            // registered for selection.
            if (!IsDesignMode) return;
            var dels = this.selectionManager.AddElement(el);

            // Attaches the new element's selection adorner to this grid's adorner layer.
            dels.adorner.SetAdornerLayer(this);

        }

        public void RemoveElement(UIElement el, bool bDispose)
        {
            // ItemCollection is the items source, so removing the element here also removes it
            // from the grid.
            this.ItemCollection.Remove(el);

            if (this.selectionManager != null)
                this.selectionManager.RemoveElement(el);

            // Only elements implementing IDsnControl are disposed, recursively through
            // DisposeHelper.
            if (bDispose && el is IDsnControl)
            {
                DisposeHelper.RecursiveDispose(el);
            }

        }

        public IEnumerable<UIElement> GetAllElements()
        {
            return this.ItemCollection;
        }
        /// <summary>
        /// Selects the element under a point. If nothing is hit, the selection is cleared whatever
        /// keys are held. Otherwise only the last hit element is chosen, replacing the selection
        /// unless Control alone is held, in which case it is added.
        /// </summary>
        public void SelectionPoint(Point point)
        {
            IEnumerable<UIElement> els = this.GetElementsByPoint(point);
            List<UIElement> selectionElements = new List<UIElement>();
            if (els.Count() < 1)
            {
                this.selectionManager.SelectionClear();
                return;
            }
            // Example: if items 0 and 3 both contain the point, els holds them in Items order and
            // only item 3 is selected.
            selectionElements.Add(els.ElementAt(els.Count() - 1));

            // The comparison is exact, so Control together with Shift counts as no Control and the
            // selection is cleared.
            if (Keyboard.Modifiers != ModifierKeys.Control)
                this.selectionManager.SelectionClear();
            this.selectionManager.Selection(SelectionType.Add, selectionElements);
        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return this.selectionManager.GetSelectionElements();
        }
        #endregion
        /// <summary>
        /// 해당 포인트에 포함되는 항목들을 찾아냄
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        private IEnumerable<UIElement> GetElementsByPoint(Point point)
        {
            List<UIElement> els = new List<UIElement>();
            Point p;
            Size s;
            Rect rect;
            // Each item's box is its top-left corner mapped into this grid's coordinates plus its
            // actual size. Rect.Contains counts points on the edges as inside.
            foreach (FrameworkElement el in this.Items)
            {
                p = el.TranslatePoint(new Point(0, 0), this);
                s = new Size(el.ActualWidth, el.ActualHeight);

                rect = new Rect(p.X, p.Y, s.Width, s.Height);

                if (rect.Contains(point)) els.Add(el);


            }
            return els;
        }

        public void SelectionClear()
        {
            this.selectionManager.SelectionClear();
        }

        public void RemoveAll(bool bDispose)
        {

            // The elements are copied first because RemoveElement changes ItemCollection while the
            // loop runs.
            foreach (UIElement el in this.GetAllElements().ToArray())
            {
                this.RemoveElement(el, bDispose);
            }
        }

        public IDsnPanel GetDsnContainer()
        {
            return this;
        }

        /// <summary>
        /// Stores the grid's rendered size into DsnProperty, then clears each child's fixed size
        /// and stretches it to fill its cell.
        /// </summary>
        public void FitSize()
        {
            this.DsnProperty.Width = this.ActualWidth;
            this.DsnProperty.Height = this.ActualHeight;

            foreach (FrameworkElement item in this.Items)
            {
                item.Width = Double.NaN;
                item.Height = Double.NaN;
                item.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                item.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            }
        }


        /// <summary>
        /// 아이템 선언
        /// </summary>
        public ObservableCollection<UIElement> ItemCollection;

        /// <summary>
        /// Forwarded to the manager, which from then on records drags as undo units.
        /// </summary>
        public void SetUndoManager(UndoManager undoManager)
        {
            this.selectionManager.SetUndoManager(undoManager);
        }
    }

    /// <summary>
    /// Property object for the grid. Values live in a Variables struct, and each setter raises
    /// NotifyPropertyChanged so DsnBinding targets update.
    /// </summary>
    public class Dsn_GroupUniformGrid : DsnProperty
    {
        public Dsn_GroupUniformGrid(FrameworkElement el) : base(el) { }

        /// <summary>
        /// Variables(true) sets 2 columns, 2 rows and no items; the bool argument is not read.
        /// </summary>
        Variables variables = new Variables(true);

        public override void ApplyBindings()
        {
            base.ApplyBindings();
            ThisApplyBindings();
        }

        /// <summary>
        /// The grid shows ItemCollection only after this binding is applied through ApplyBindings.
        /// </summary>
        private void ThisApplyBindings()
        {
            //여기에 수동으로 바인딩 함수 명시

            DsnBinding.SetBinding(this.element, ItemsControl.ItemsSourceProperty, this, "ItemsSource");
        }
        /// <summary>
        /// Hidden from the property grid; only code sets it.
        /// </summary>
        [Browsable(false)]
        /// <summary>
        /// ItemsSource
        /// </summary>
        public IEnumerable ItemsSource
        {
            get { return variables.ItemsSource; }
            set
            {
                variables.ItemsSource = value;
                NotifyPropertyChanged("ItemsSource");
            }
        }

        [DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_Group_Columns")]
        [PropertyOrder(101)]
        [CategoryLocAttribute("Manager_Property_Element_Title_Settings")]
        /// <summary>
        /// Columns
        /// </summary>
        public int Columns
        {
            get { return variables.Colums; }
            set
            {
                variables.Colums = value;
                NotifyPropertyChanged("Columns");
            }
        }

        [DescriptionLocAttribute("Manager_Property_Element_Tooltip_Settings_Group_Rows")]
        [CategoryLocAttribute("Manager_Property_Element_Title_Settings")]
        [PropertyOrder(102)]
        /// <summary>
        /// Rows
        /// </summary>
        public int Rows
        {
            get { return variables.Rows; }
            set
            {
                variables.Rows = value;
                NotifyPropertyChanged("Rows");
            }
        }

        private struct Variables
        {
            internal IEnumerable ItemsSource;
            internal int Colums;
            internal int Rows;
            public Variables(bool p)
            {
                ItemsSource = null;
                Colums = 2;
                Rows = 2;
            }
        }
    }
}
