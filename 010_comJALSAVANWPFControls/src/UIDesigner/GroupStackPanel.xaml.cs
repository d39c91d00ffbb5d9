/*
 * An ItemsControl used as a designer container that stacks child UIElements. The children are held
 * in ItemCollection, which is handed to the property object as ItemsSource. The items panel is a
 * StackPanel whose Orientation is bound to the property object, so editing Orientation re-stacks
 * the children and triggers FitSize. Setting IsDesignMode to true creates the SelectionManager.
 * SelectionPoint, SelectionClear, GetSelectionElements and SetUndoManager dereference that
 * manager, so they need design mode to be turned on first. AddElement and RemoveElement keep the
 * collection and the selection manager in step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.UndoRedo;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class GroupStackPanel : ItemsControl, IDsnPanel, IDsnElement, IDisposable
    {
        private SelectionManager selectionManager;
        public IDsnProperty DsnProperty { get; set; }
        public Dsn_GroupStackPanel DsnPropertyEx { get { return this.DsnProperty as Dsn_GroupStackPanel; } }

        /// <summary>
        /// Backing list for ItemsSource, so this.Items reflects its contents.
        /// </summary>
        public ObservableCollection<UIElement> ItemCollection;

        public GroupStackPanel()
        {
            this.DsnProperty = new Dsn_GroupStackPanel(this);
            ItemCollection = new ObservableCollection<UIElement>();
            DsnPropertyEx.ItemsSource = ItemCollection;

            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.IsItemsHostProperty, true);
            panel.SetValue(VerticalAlignmentProperty, VerticalAlignment.Stretch);
            panel.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            // Binding the host panel's Orientation means a change to DsnPropertyEx.Orientation
            // flips the stacking direction without rebuilding the template.
            panel.SetBinding(StackPanel.OrientationProperty, new DsnBinding(DsnPropertyEx, "Orientation"));
            var factory = new ItemsPanelTemplate() { VisualTree = panel };
            this.ItemsPanel = factory;


            DsnPropertyEx.PropertyChanged += DsnPropertyEx_PropertyChanged;
        }

        private void DsnPropertyEx_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only orientation changes resize the panel and its children.
            if (e.PropertyName.Equals("Orientation"))
            {
                FitSize();
            }
        }

        public void Dispose() { }

        private bool _IsDesignMode = false;
        public bool IsDesignMode
        {
            get { return _IsDesignMode; }
            set
            {
                _IsDesignMode = value;
                if (value == true)
                {
                    // Each set to true replaces any previous manager and registers every current
                    // item with the new one.
                    selectionManager = new SelectionManager(this);
                    foreach (FrameworkElement item in this.Items)
                    {
                        if (selectionManager.ContainElement(item) == false)
                            selectionManager.AddElement(item);
                    }
                }
            }
        }



        public void AddElement(UIElement el)
        {
            el.SnapsToDevicePixels = true;
            ItemCollection.Add(el);

            // Outside design mode the element is only added to the collection, with no adorner.
            if (!IsDesignMode)
                return;

            var adornerElement = selectionManager.AddElement(el);
            // Puts the element's selection adorner on this panel's adorner layer.
            adornerElement.adorner.SetAdornerLayer(this);
        }


        public void RemoveElement(UIElement el, bool bDispose)
        {
            ItemCollection.Remove(el);

            // The manager exists only once design mode has been switched on.
            if (selectionManager != null)
            {
                selectionManager.RemoveElement(el);
            }

            // Recursive disposal is done only when requested, and only for elements that implement
            // IDsnControl.
            if (bDispose && el is IDsnControl)
                DisposeHelper.RecursiveDispose(el);
        }

        public IEnumerable<UIElement> GetAllElements()
        {
            return ItemCollection;
        }

        public void SelectionPoint(Point point)
        {
            var elements = GetElementsByPoint(point);
            List<UIElement> pelems = new List<UIElement>();
            // Clicking on empty space clears the whole selection.
            if (elements.Count() < 1)
            {
                selectionManager.SelectionClear();
                return;
            }
            // Only the last hit in item order is selected. For example, if items 0 and 2 both
            // contain the point, item 2 is chosen.
            pelems.Add(elements.ElementAt(elements.Count() - 1));

            // The selection is kept only when Ctrl is the sole modifier. Ctrl+Shift fails the
            // equality check and clears it.
            if (Keyboard.Modifiers != ModifierKeys.Control)
            {
                selectionManager.SelectionClear();
            }
            

            selectionManager.Selection(SelectionType.Add, pelems);

        }

        public IEnumerable<UIElement> GetSelectionElements()
        {
            return selectionManager.GetSelectionElements();
        }

        private IEnumerable<UIElement> GetElementsByPoint(Point point)
        {
            var list = new List<UIElement>();
            foreach (FrameworkElement el in this.Items)
            {
                // Each item's bounds are taken in this panel's coordinates, from its translated
                // top-left corner and its actual size.
                Point pt = el.TranslatePoint(new Point(0, 0), this);
                Size sz = new Size(el.ActualWidth, el.ActualHeight);

                Rect _dsnRect = new Rect(pt.X, pt.Y, sz.Width, sz.Height);
                if (_dsnRect.Contains(point))
                {
                    list.Add(el);
                }
            }

            return list;
        }

        public void SelectionClear()
        {
            selectionManager.SelectionClear();
        }

        public void RemoveAll(bool bDispose)
        {
            // ToArray takes a snapshot first, because RemoveElement changes ItemCollection while
            // the loop runs.
            foreach (var el in GetAllElements().ToArray()) RemoveElement(el, bDispose);
        }
        
        public IDsnPanel GetDsnContainer()
        {
            return this;
        }

        public void FitSize()
        {
            // When vertical, the panel keeps its current actual width and its height becomes
            // automatic. Children get an automatic width, stretch horizontally, and have their
            // height set to Double.MaxValue.
            if (DsnPropertyEx.Orientation == Orientation.Vertical)
            {
                this.DsnProperty.Width = this.ActualWidth;
                this.DsnProperty.Height = Double.NaN;

                foreach (FrameworkElement item in this.Items)
                {
                    item.Width = Double.NaN;
                    item.Height = Double.MaxValue;
                    item.HorizontalAlignment = HorizontalAlignment.Stretch;
                }
            }
            else if (DsnPropertyEx.Orientation == Orientation.Horizontal)
            {
                // Mirror of the vertical case: the panel keeps its actual height, and each child
                // gets an automatic height, stretches vertically, and has its width set to
                // Double.MaxValue.
                this.DsnProperty.Width = Double.NaN;
                this.DsnProperty.Height = this.ActualHeight;

                foreach (FrameworkElement item in this.Items)
                {
                    item.Height = Double.NaN;
                    item.Width = Double.MaxValue;
                    item.VerticalAlignment = VerticalAlignment.Stretch;
                }
            }
        }

        public void SetUndoManager(UndoManager undoManager)
        {
            // Throws if design mode was never enabled, because selectionManager is still null.
            selectionManager.SetUndoManager(undoManager);
        }
    }
}
