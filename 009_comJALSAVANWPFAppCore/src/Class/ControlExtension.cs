/*
 * Extension helpers for WPF selectors, items controls, tree views and zooming. FillSelector
 * empties a selector through ItemsClear, assigns a new ItemsSource and, when nothing ends up
 * selected, selects the first item through SelectedFirstItem. GetTreeViewItem searches generated
 * containers depth-first. GetTreeViewItemLevel then counts the TreeViewItem ancestors of the found
 * container through UIHelper.FindVisualParent. EditableComboBoxSupport waits until a combo box has
 * loaded before hooking the text box in its template. Zoomable hooks Ctrl plus mouse-wheel scaling
 * onto a ScaleTransform supplied by the caller.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Input;
using System.Collections;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class ControlExtension
    {
        /// <summary>
        /// Selects index 0 when the selector has any items; an empty selector gets -1, which means
        /// no selection.
        /// </summary>
        public static void SelectedFirstItem(this Selector selector)
        {
            if (selector.Items.Count > 0)
                selector.SelectedIndex = 0;
            else
                selector.SelectedIndex = -1;
        }
        /// <summary>
        /// Selects the given index when it is below the item count, otherwise clears the selection
        /// with -1; e.g. with 3 items, index 2 is selected and index 3 gives -1. Only the upper
        /// bound is compared.
        /// </summary>
        public static void SelectedItemIndex(this Selector selector, int index)
        {
            if (selector.Items.Count > index)
                selector.SelectedIndex = index;
            else
                selector.SelectedIndex = -1;
        }
        public static void FillSelector(this Selector selector, IEnumerable source)
        {
            // Clearing first matters because WPF will not accept an ItemsSource while Items holds
            // directly added entries; ItemsClear empties whichever of the two is in use.
            selector.ItemsClear();
            selector.ItemsSource = source;
            // The first item is selected only when the new source left nothing selected, so a
            // selection the selector kept is not overridden.
            if (selector.SelectedIndex < 0)
                selector.SelectedFirstItem();
        }

        /// <summary>
        /// Attaches to an editable ComboBox so that text typed into its template text box is pushed
        /// into ComboBox.Text when that box loses keyboard focus.
        /// </summary>
        public class EditableComboBoxSupport
        {
            public EditableComboBoxSupport(ComboBox comboBox)
            {
                // The template part exists only after loading, so for an unloaded box the hookup
                // is deferred to its Loaded event.
                if (comboBox.IsLoaded)
                    SupportText(comboBox);
                else
                    comboBox.Loaded += new RoutedEventHandler(comboBox_Loaded);
            }

            private void comboBox_Loaded(object sender, RoutedEventArgs e)
            {
                ComboBox comboBox = sender as ComboBox;
                // Unsubscribes right away so the focus handler is attached only on the first load,
                // even if the control is loaded again.
                comboBox.Loaded -= new RoutedEventHandler(comboBox_Loaded);

                SupportText(comboBox);
            }

            private void SupportText(ComboBox comboBox)
            {
                // Looks up the template part by its standard name; a template without that part
                // yields null here.
                var textBox = comboBox.Template.FindName("PART_EditableTextBox", comboBox) as TextBox;

                textBox.LostKeyboardFocus += (seder, arg) =>
                {
                    // SetCurrentValue changes Text while leaving any binding on Text in place.
                    if (comboBox.Text != textBox.Text)
                        comboBox.SetCurrentValue(ComboBox.TextProperty, textBox.Text);
                    if (comboBox.Text != textBox.Text)
                        comboBox.SetCurrentValue(ComboBox.TextProperty, textBox.Text);
                };
            }
        }

        /// <summary>
        /// First asks the generator for a direct container of the item. If there is none, it walks
        /// each generated child TreeViewItem and repeats the search inside it, returning the first
        /// match. Only containers that have been generated are visited, so an item in a branch that
        /// was never generated comes back null.
        /// </summary>
        public static ItemsControl GetTreeViewItem(this ItemsControl itemsControl, object source)
        {
            ItemsControl tmp = itemsControl.ItemContainerGenerator.ContainerFromItem(source) as ItemsControl;
            if (tmp != null) { return tmp; }

            for (int i = 0; i < itemsControl.Items.Count; i++)
            {
                TreeViewItem tvi = itemsControl.ItemContainerGenerator.ContainerFromIndex(i) as TreeViewItem;

                if (tvi != null)
                {
                    tmp = GetTreeViewItem(tvi, source);
                    if (tmp != null) { return tmp; }
                    if (tvi.HasItems)
                    {
                        tmp = GetTreeViewItem(tvi, source);
                        if (tmp != null) { return tmp; }
                    }
                }
            }
            return tmp;
        }

        /// <summary>
        /// Returns how many TreeViewItem ancestors the item's container has, so a root item gives 0
        /// and its child gives 1; -1 means no container was found.
        /// </summary>
        public static int GetTreeViewItemLevel(this TreeView treeView, object source)
        {
            int level = 0;
            TreeViewItem treeVItem = treeView.GetTreeViewItem(source) as TreeViewItem;
            if (treeVItem != null) { return GetTreeViewItemLevel(treeVItem, ref level); }
            return -1;
        }
        /// <summary>
        /// Each recursion step adds one to the shared ref counter for the nearest TreeViewItem
        /// parent, so the outermost call returns the total depth.
        /// </summary>
        static int GetTreeViewItemLevel(TreeViewItem tvi, ref int level)
        {
            var obj = UIHelper.FindVisualParent(tvi, typeof(TreeViewItem));

            if (obj != null)
            {
                level++;
                GetTreeViewItemLevel(obj as TreeViewItem, ref level);
            }
            return level;
        }

        /// <summary>
        /// Clears Items when the control is filled directly, or detaches ItemsSource when it is
        /// bound, because Items.Clear throws while a source is in use; any exception is swallowed.
        /// </summary>
        public static void ItemsClear(this ItemsControl itemsControl)
        {
            try
            {
                IEnumerable itemSource = itemsControl.ItemsSource;
                if (itemSource is null)
                {
                    itemsControl.Items.Clear();
                }
                else
                {
                    itemsControl.ItemsSource = null;
                }
            }
            catch { }
        }
        /// <summary>
        /// While Ctrl is held, each wheel step up adds interval to both axes and each step down
        /// subtracts it, with minScale as the floor; e.g. at 0.06 with the defaults, one step down
        /// gives 0.01, which is raised to 0.02.
        /// </summary>
        public static void Zoomable(this UIElement element, ScaleTransform scaleTransform, double interval = 0.05, double minScale = 0.02)
        {
            element.MouseWheel += (sender, e) =>
            {
                //Ctrl key
                if (Keyboard.Modifiers != ModifierKeys.Control) { return; }

                //확대/축소
                if (e.Delta > 0) { scaleTransform.ScaleX += interval; scaleTransform.ScaleY += interval; }
                else
                {
                    scaleTransform.ScaleX -= interval; scaleTransform.ScaleY -= interval;
                    // Only ScaleX is checked, and both axes are then reset together.
                    if (scaleTransform.ScaleX < minScale)
                    { scaleTransform.ScaleX = minScale; scaleTransform.ScaleY = minScale; }
                }
            };


        }
    }
}
