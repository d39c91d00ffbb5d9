/*
 * Adds an attached MaxLength property that limits the text typed into a ComboBox. A change to the
 * value does not act at once: it subscribes to the ComboBox's Loaded event, and that handler finds
 * the inner TextBox and copies the stored value into its MaxLength.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Behaviors
{
    public static class ComboBoxExtender
    {
        public static readonly DependencyProperty MaxLengthProperty =
    DependencyProperty.RegisterAttached("MaxLength",
        typeof(int),
        typeof(ComboBoxExtender),
        new FrameworkPropertyMetadata(0, OnMaxLengthChanged));

        private static void OnMaxLengthChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            comboBox.Loaded += new RoutedEventHandler(comboBox_Loaded);
        }

        static void comboBox_Loaded(object sender, RoutedEventArgs e)
        {
            var comboBox = sender as ComboBox;
            // The handler removes itself first, so it applies the value once per change and does
            // not run again on later reloads.
            comboBox.Loaded -= new RoutedEventHandler(comboBox_Loaded);
            var txt = comboBox.GetChildOfType<TextBox>();
            // The inner TextBox is found only for an editable ComboBox template; otherwise txt may
            // be null and nothing is applied.
            if (txt != null)
                txt.MaxLength = (int)comboBox.GetValue(MaxLengthProperty);
        }

        public static void SetMaxLength(FrameworkElement element, int value)
        {
            element.SetValue(MaxLengthProperty, value);
        }
        /// <summary>
        /// Despite its name, this returns the MaxLength value converted to a string, for example
        /// "20".
        /// </summary>
        public static string GetRegex(FrameworkElement element)
        {
            return Convert.ToString(element.GetValue(MaxLengthProperty));
        }
    }
}
