// Stand-in for small Infragistics WPF pieces (Infragistics.Windows utilities, .Selection, .Editors, .OutlookBar)
// that 001 and 012 touch: plain WPF controls that draw nothing of their own.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>
        /// Nearest ancestor (the element itself included) of the given type, walking the visual
        /// tree and, where allowed, the logical tree when there is no visual parent.
        /// </summary>
        public static DependencyObject GetAncestorFromType(DependencyObject descendant, Type type, bool allowLogicalTreeWalk)
        {
            DependencyObject current = descendant;
            while (current != null)
            {
                if (type.IsInstanceOfType(current)) return current;
                DependencyObject parent = current is Visual ? VisualTreeHelper.GetParent(current) : null;
                if (parent == null && allowLogicalTreeWalk) parent = LogicalTreeHelper.GetParent(current);
                current = parent;
            }
            return null;
        }
    }
}

namespace Infragistics.Windows.Selection
{
    public interface ISelectableItem
    {
    }
}

namespace Infragistics.Windows.Editors
{
    public class ComboBoxItemsProvider
    {
        public IEnumerable ItemsSource { get; set; }
        public string DisplayMemberPath { get; set; }
        public string ValuePath { get; set; }
    }

    public class XamComboEditor : Control
    {
        public static readonly DependencyProperty ComboBoxStyleProperty = DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(XamComboEditor));
        public static readonly DependencyProperty ItemsProviderProperty = DependencyProperty.Register("ItemsProvider", typeof(ComboBoxItemsProvider), typeof(XamComboEditor));
        public static readonly DependencyProperty DisplayMemberPathProperty = DependencyProperty.Register("DisplayMemberPath", typeof(string), typeof(XamComboEditor));
        public static readonly DependencyProperty ValuePathProperty = DependencyProperty.Register("ValuePath", typeof(string), typeof(XamComboEditor));
    }
}

namespace Infragistics.Windows.OutlookBar
{
    public class XamOutlookBar : ItemsControl
    {
    }

    public class OutlookBarGroup : HeaderedContentControl
    {
    }
}
