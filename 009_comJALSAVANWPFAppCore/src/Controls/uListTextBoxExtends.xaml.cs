using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Controls
{
    public partial class uListTextBoxExtends : ResourceDictionary
    {
        public void Remove_Click(Object sender, RoutedEventArgs e)
        {
            // Removes the clicked row's data item from the ItemsSource of the nearest ItemsControl
            // ancestor in the visual tree.
            IList FrameworkElement = ((ItemsControl)UIHelper.FindVisualParent(sender as UIElement, typeof(ItemsControl))).ItemsSource as IList;
            var DataContext = (sender as Button).DataContext;
            FrameworkElement.Remove(DataContext);
        }
    }
}
