/*
 * Defines two attached string properties that can be set on any FrameworkElement, each with a
 * getter and setter pair over WPF's property store. Only VisibleByBuildSymbol changes the element:
 * its change callback collapses the element whenever the value changes.
 */
using System;
using System.Windows;

namespace com.JALSAVAN.SB.UI.Common.Class
{
    public static class GSHelper
    {
        public static readonly DependencyProperty CollapsedByBuildSymbolProperty =
            DependencyProperty.RegisterAttached("CollapsedByBuildSymbol", typeof(String), typeof(GSHelper), new FrameworkPropertyMetadata(null, OnCollapsedByBuildSymbol));
        public static readonly DependencyProperty VisibleByBuildSymbolProperty =
            DependencyProperty.RegisterAttached("VisibleByBuildSymbol", typeof(String), typeof(GSHelper), new FrameworkPropertyMetadata(null, OnVisibleByBuildSymbol));

        public static void SetCollapsedByBuildSymbol(FrameworkElement element, String value)
        {
            element.SetValue(CollapsedByBuildSymbolProperty, value);
        }

        public static String GetCollapsedByBuildSymbol(FrameworkElement element)
        {
            return (String)element.GetValue(CollapsedByBuildSymbolProperty);
        }

        private static void OnCollapsedByBuildSymbol(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        public static void SetVisibleByBuildSymbol(FrameworkElement element, String value)
        {
            element.SetValue(VisibleByBuildSymbolProperty, value);
        }

        public static String GetVisibleByBuildSymbol(FrameworkElement element)
        {
            return (String)element.GetValue(VisibleByBuildSymbolProperty);
        }

        /// <summary>
        /// Runs on every change of the attached value, including a change back to null, and sets
        /// Visibility to Collapsed without reading the string; setting the same value again does
        /// not call it, because WPF skips unchanged values.
        /// </summary>
        private static void OnVisibleByBuildSymbol(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((FrameworkElement)sender).Visibility = Visibility.Collapsed;
        }

    }
}
