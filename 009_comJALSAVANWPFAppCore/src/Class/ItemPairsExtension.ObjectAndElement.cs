using System.Windows;
using System.Windows.Controls.Primitives;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static partial class ItemPairsExtension
    {
        /// <summary>
        /// Extension form of ItemPairs.GetDisplay.
        /// </summary>
        public static string GetDisplay(this object item)
        {
            return ItemPairs.GetDisplay(item);
        }

        /// <summary>
        /// Extension form of ItemPairs.GetValue.
        /// </summary>
        public static object GetValue(this object item)
        {
            return ItemPairs.GetValue(item);
        }

        /// <summary>
        /// For an element taken by key (ViewHandler.GetElement) that is a Selector.
        /// </summary>
        public static void SelectByIpDisplay(this FrameworkElement element, string display)
        {
            if (element is Selector) ((Selector)element).SelectByIpDisplay(display);
        }

        /// <summary>
        /// For an element taken by key (ViewHandler.GetElement) that is a Selector.
        /// </summary>
        public static void SelectedFirstItem(this FrameworkElement element)
        {
            if (element is Selector) ((Selector)element).SelectedFirstItem();
        }
    }
}
