using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    /// <summary>
    /// TreeView of an ItemPairs tree (IpWithChild/IpWithChildImage nodes: Display, ImageSource,
    /// Children), with lookups by path and display (the level comes from
    /// ControlExtension.GetTreeViewItemLevel).
    /// </summary>
    public class uTreeView : TreeView
    {
        public uTreeView()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            FrameworkElementFactory image = new FrameworkElementFactory(typeof(Image));
            image.SetBinding(Image.SourceProperty, new Binding("ImageSource"));
            image.SetValue(Image.MaxHeightProperty, 16d);
            image.SetValue(FrameworkElement.MarginProperty, new Thickness(0, 0, 4, 0));
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding("Display"));
            panel.AppendChild(image);
            panel.AppendChild(text);
            ItemTemplate = new HierarchicalDataTemplate { ItemsSource = new Binding("Children"), VisualTree = panel };
        }

        /// <summary>
        /// Shows the given tree.
        /// </summary>
        public void ListFill(IEnumerable ipList)
        {
            this.ItemsClear();
            ItemsSource = ipList;
        }

        /// <summary>
        /// Nodes from the top node down to the selected one (empty without a selection).
        /// </summary>
        public List<object> GetSelectedPath()
        {
            return GetPath(SelectedItem) ?? new List<object>();
        }

        /// <summary>
        /// The TreeViewItem of a node; parents are expanded so its container exists.
        /// </summary>
        public TreeViewItem GetTreeViewItem(object item)
        {
            List<object> path = GetPath(item);
            if (path == null) return null;
            ItemsControl parent = this;
            TreeViewItem container = null;
            foreach (object node in path)
            {
                container = parent.ItemContainerGenerator.ContainerFromItem(node) as TreeViewItem;
                if (container == null)
                {
                    parent.UpdateLayout();
                    container = parent.ItemContainerGenerator.ContainerFromItem(node) as TreeViewItem;
                }
                if (container == null) return null;
                if (node != item)
                {
                    container.IsExpanded = true;
                    container.UpdateLayout();
                }
                parent = container;
            }
            return container;
        }

        /// <summary>
        /// Selects the node reached by following the displays from the top ("Pointer", "Arrow").
        /// </summary>
        public void SelectedItemByDisplay(string[] displays)
        {
            IEnumerable level = ItemsSource ?? Items;
            object found = null;
            foreach (string display in displays)
            {
                found = level == null ? null : level.Cast<object>().FirstOrDefault(p => ItemPairs.GetDisplay(p) == display);
                if (found == null) return;
                level = found is IpWithChild ? ((IpWithChild)found).Children : null;
            }
            TreeViewItem tvi = GetTreeViewItem(found);
            if (tvi != null) tvi.IsSelected = true;
        }

        private List<object> GetPath(object item)
        {
            if (item == null) return null;
            return FindPath(ItemsSource ?? Items, item);
        }

        private static List<object> FindPath(IEnumerable nodes, object item)
        {
            if (nodes == null) return null;
            foreach (object node in nodes)
            {
                if (node == item) return new List<object> { node };
                if (node is IpWithChild)
                {
                    List<object> sub = FindPath(((IpWithChild)node).Children, item);
                    if (sub != null)
                    {
                        sub.Insert(0, node);
                        return sub;
                    }
                }
            }
            return null;
        }
    }
}
