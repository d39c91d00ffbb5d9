/*
 * Hosts child elements in an ItemsControl whose items panel is switched between a StackPanel,
 * UniformGrid or Canvas according to the PanelType of its Dsn_GroupElement property object.
 * Children enter through AddElement into ItemCollection, which the constructor hands to that
 * property object as its ItemsSource; in design mode each child is also registered with a
 * SelectionManager so SelectionPoint can select it by hit-testing. On the first Loaded event the
 * control subscribes to property changes, so later PanelType changes rebuild the panel template
 * and Orientation changes resize the group and its children through MacroPropertiesOfPanelChanged.
 * Undo support is handed straight to the selection manager.
 */
using com.JALSAVAN.WPF.AppCore.UndoRedo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using com.JALSAVAN.WPF.AppCore.Class;
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Controls.Primitives;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class GroupElement : ItemsControl, IDsnControl, IDsnPanel, IDsnElement, System.IDisposable
    {
        SelectionManager selectionManager;
        /// <summary>
        /// Backing list of children; AddElement and RemoveElement edit it and GetAllElements
        /// returns it directly, so callers see later changes.
        /// </summary>
        public ObservableCollection<UIElement> ItemCollection;

        public IDsnProperty DsnProperty { get; set; }
        /// <summary>
        /// Yields null if DsnProperty is replaced by an object of another type, and nearly every
        /// method below dereferences it without a check.
        /// </summary>
        public Dsn_GroupElement DsnPropertyEx { get { return DsnProperty as Dsn_GroupElement; } }

        public GroupElement()
        {
            selectionManager = new SelectionManager(this);

            DsnProperty = new Dsn_GroupElement(this);

            ItemCollection = new ObservableCollection<UIElement>();

            DsnPropertyEx.ItemsSource = this.ItemCollection;

            if (IsDesignMode)
            {
                Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(() =>
                {
                    foreach (FrameworkElement item in this.Items)
                    {
                        if (!selectionManager.ContainElement(item))
                        {
                            selectionManager.AddElement(item);
                        }
                    }
                }));
            }

            this.Loaded += new RoutedEventHandler(GroupElement_Loaded);
        }

        public void Dispose()
        {
        }

        void GroupElement_Loaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing keeps the setup to the first Loaded only; a later Loaded, for example
            // after re-parenting, would otherwise subscribe the property handlers a second time.
            this.Loaded -= new RoutedEventHandler(GroupElement_Loaded);
            ApplyBindings();
            // The change handler reacts only to later PanelType changes, so the current value must
            // be applied here once.
            SetPanelTemplate();
        }

        /// <summary>
        /// Each call adds another pair of handlers, so calling this again beyond
        /// GroupElement_Loaded makes every change run twice.
        /// </summary>
        public void ApplyBindings()
        {
            DsnPropertyEx.DependencyPropertyValueChanged += new NotifyDependencyObject.DependencyPropertyValueChangedHandler(DsnPropertyEx_DependencyPropertyValueChanged);
            DsnPropertyEx.PropertyChanged += new PropertyChangedEventHandler(DsnPropertyEx_PropertyChanged);
        }

        void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Orientation"))
                MacroPropertiesOfPanelChanged();
        }

        void DsnPropertyEx_DependencyPropertyValueChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.Property == Dsn_GroupElement.PanelTypeProperty)
            {
                SetPanelTemplate();
            }
        }

        /// <summary>
        /// Builds the items panel with IsItemsHost set so the ItemsControl places its items into
        /// it; Orientation, Columns and Rows are bound rather than copied, so their later changes
        /// reach the panel without rebuilding. A PanelType outside these three leaves the current
        /// panel in place.
        /// </summary>
        void SetPanelTemplate()
        {
            if (DsnPropertyEx.PanelType == Dsn_GroupElement.emPanelType.StackPanel)
            {
                FrameworkElementFactory stackPanel = new FrameworkElementFactory(typeof(StackPanel));
                stackPanel.SetValue(StackPanel.IsItemsHostProperty, true);
                stackPanel.SetBinding(StackPanel.OrientationProperty, new DsnBinding(DsnPropertyEx, "Orientation"));

                this.ItemsPanel = new ItemsPanelTemplate { VisualTree = stackPanel };

                MacroPropertiesOfPanelChanged();
            }
            else if (DsnPropertyEx.PanelType == Dsn_GroupElement.emPanelType.UniformGrid)
            {
                FrameworkElementFactory uniformGrid = new FrameworkElementFactory(typeof(UniformGrid));
                // IsItemsHostProperty is declared on Panel, so reaching it through StackPanel sets
                // the same property on the UniformGrid.
                uniformGrid.SetValue(StackPanel.IsItemsHostProperty, true);
                uniformGrid.SetBinding(UniformGrid.ColumnsProperty, new DsnBinding(DsnPropertyEx, "Columns"));
                uniformGrid.SetBinding(UniformGrid.RowsProperty, new DsnBinding(DsnPropertyEx, "Rows"));

                this.ItemsPanel = new ItemsPanelTemplate { VisualTree = uniformGrid };

                MacroPropertiesOfPanelChanged();
            }
            else if (DsnPropertyEx.PanelType == Dsn_GroupElement.emPanelType.Canvas)
            {
                FrameworkElementFactory canvas = new FrameworkElementFactory(typeof(Canvas));
                canvas.SetValue(Canvas.IsItemsHostProperty, true);

                this.ItemsPanel = new ItemsPanelTemplate { VisualTree = canvas };

                MacroPropertiesOfPanelChanged();
            }
        }

        /// <summary>
        /// Resizes the group and its children to suit the panel type: a stack keeps the group's
        /// current extent across the stacking axis and lets it size freely along it, a uniform grid
        /// freezes both current actual dimensions, and a canvas shrinks to its children's bounding
        /// box.
        /// </summary>
        public void MacroPropertiesOfPanelChanged()
        {
            if (DsnPropertyEx.PanelType == Dsn_GroupElement.emPanelType.StackPanel)
            {
                if (DsnPropertyEx.Orientation == Orientation.Vertical)
                {
                    this.DsnProperty.Width = this.ActualWidth;
                    this.DsnProperty.Height = double.NaN;

                    foreach (FrameworkElement item in this.Items)
                    {
                        item.Width = double.NaN;
                        // Children become auto-sized across the stack and stretched to the group's
                        // width, with a very large height along the stacking axis.
                        item.Height = double.MaxValue;
                        item.HorizontalAlignment = HorizontalAlignment.Stretch;
                    }
                }
                else if (DsnPropertyEx.Orientation == Orientation.Horizontal)
                {
                    this.DsnProperty.Width = double.NaN;
                    this.DsnProperty.Height = this.ActualHeight;

                    foreach (FrameworkElement item in this.Items)
                    {
                        item.Height = double.NaN;
                        item.Width = double.MaxValue;
                        item.VerticalAlignment = VerticalAlignment.Stretch;
                    }
                }
            }
            else if (DsnPropertyEx.PanelType == Dsn_GroupElement.emPanelType.UniformGrid)
            {
                this.DsnProperty.Width = this.ActualWidth;
                this.DsnProperty.Height = this.ActualHeight;

                foreach (FrameworkElement item in this.Items)
                {
                    item.Width = double.NaN;
                    item.Height = double.NaN;
                    item.HorizontalAlignment = HorizontalAlignment.Stretch;
                    item.VerticalAlignment = VerticalAlignment.Stretch;
                }
            }
            else if (DsnPropertyEx.PanelType == Dsn_GroupElement.emPanelType.Canvas)
            {
                // Expects every child to carry Canvas.Left and Canvas.Top; the children are
                // shifted so the smallest Left and Top become zero, then the group is sized to the
                // furthest right and bottom edges.
                IEnumerable<FrameworkElement> items = this.Items.Cast<FrameworkElement>();
                if (items.Count() > 0)
                {
                    double leftOffset = items.OrderBy(p => Canvas.GetLeft(p)).Select(p => Canvas.GetLeft(p)).First();
                    double topOffset = items.OrderBy(p => Canvas.GetTop(p)).Select(p => Canvas.GetTop(p)).First();

                    // These are chosen before the shift, which is safe because every child moves
                    // by the same offset. Example: children at Left 40 and 100 with widths 50 and
                    // 30 and no margins give leftOffset 40 and right edges 90 and 130, so the
                    // second child is picked; after the shift it sits at 60 and the group width
                    // becomes 60 + 30 = 90.
                    FrameworkElement lastLeftItem = items.OrderByDescending(p => Canvas.GetLeft(p) + p.ActualWidth + p.Margin.Left + p.Margin.Right).First();
                    FrameworkElement lastTopItem = items.OrderByDescending(p => Canvas.GetTop(p) + p.ActualHeight + p.Margin.Top + p.Margin.Bottom).First();

                    foreach (FrameworkElement item in this.Items)
                    {
                        Canvas.SetLeft(item, Canvas.GetLeft(item) - leftOffset);
                        Canvas.SetTop(item, Canvas.GetTop(item) - topOffset);
                    }

                    // Invoking an empty delegate at Loaded priority blocks until the dispatcher
                    // has run queued work of higher priority, such as layout, before the sizes
                    // below are read.
                    this.Dispatcher.Invoke((ThreadStart)(() =>
                    {
                    }), DispatcherPriority.Loaded);

                    // Width counts both horizontal margins of the furthest child, and Height both
                    // vertical margins.
                    this.DsnProperty.Width = Canvas.GetLeft(lastLeftItem) + lastLeftItem.ActualWidth + lastLeftItem.Margin.Left + lastLeftItem.Margin.Right;
                    this.DsnProperty.Height = Canvas.GetTop(lastTopItem) + lastTopItem.ActualHeight + lastTopItem.Margin.Top + lastTopItem.Margin.Bottom;
                }
            }
        }

        /// <summary>
        /// Read by AddElement to decide whether a new child is registered with the selection
        /// manager.
        /// </summary>
        public bool IsDesignMode { get; set; }

        public void AddElement(UIElement el)
        {
            el.SnapsToDevicePixels = true;
            ItemCollection.Add(el);

            // Outside design mode the element is only listed, without selection handling or
            // adorner.
            if (!IsDesignMode)
                return;

            DsnElement dsnElement = selectionManager.AddElement(el);
            // The new element's adorner is attached to this group's adorner layer, so selection
            // marks appear relative to the group.
            dsnElement.adorner.SetAdornerLayer(this);
        }

        /// <summary>
        /// Removing an element that is not present leaves the collection unchanged; recursive
        /// disposal runs only when bDispose is true and the element implements IDsnControl.
        /// </summary>
        public void RemoveElement(UIElement el, bool bDispose)
        {
            this.ItemCollection.Remove(el);

            if (this.selectionManager != null)
                this.selectionManager.RemoveElement(el);

            if (bDispose && el is IDsnControl)
            {
                DisposeHelper.RecursiveDispose(el);
            }
        }

        public IEnumerable<UIElement> GetAllElements()
        {
            return ItemCollection;
        }

        /// <summary>
        /// The point is in this group's coordinates. A miss clears the selection; among overlapping
        /// hits only the last one in Items order is taken.
        /// </summary>
        public void SelectionPoint(Point point)
        {
            IEnumerable<UIElement> selectionItems = GetElementsByPoint(point);
            List<UIElement> selections = new List<UIElement>();

            if (selectionItems.Count() < 1)
            {
                selectionManager.SelectionClear();
                return;
            }

            selections.Add(selectionItems.ElementAt(selectionItems.Count() - 1));

            // The comparison is exact, so Control alone adds to the selection, while Control
            // together with Shift or any other modifier still clears it first.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                selectionManager.SelectionClear();
            }

            selectionManager.Selection(SelectionType.Add, selections);
        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return selectionManager.GetSelectionElements();
        }

        /// <summary>
        /// Each child's box is its origin translated into this group's coordinates plus its actual
        /// width and height.
        /// </summary>
        private IEnumerable<UIElement> GetElementsByPoint(Point point)
        {
            List<UIElement> selections = new List<UIElement>();
            foreach (FrameworkElement fe in this.Items)
            {
                Point topLeft = fe.TranslatePoint(new Point(0d, 0d), this);
                Size size = new Size(fe.ActualWidth, fe.ActualHeight);

                Rect r = new Rect(topLeft.X, topLeft.Y, size.Width, size.Height);

                if (r.Contains(point))
                {
                    selections.Add(fe);
                }
            }

            return selections;
        }

        public void SelectionClear()
        {
            selectionManager.SelectionClear();
        }

        public void RemoveAll(bool bDispose)
        {
            // ToArray takes a snapshot because RemoveElement edits ItemCollection, which would
            // otherwise break the enumeration.
            foreach (UIElement item in GetAllElements().ToArray())
            {
                this.RemoveElement(item, bDispose);
            }
        }

        /// <summary>
        /// The group serves as its own container.
        /// </summary>
        public IDsnPanel GetDsnContainer()
        {
            return this;
        }

        public void FitSize()
        {
            
        }

        public void SetUndoManager(UndoManager undoManager)
        {
            selectionManager.SetUndoManager(undoManager);
        }
    }
}
