/*
 * Defines a WPF binding that defaults to two-way updates on every property change. The static
 * SetBinding builds one for a given target object and property, attaches a DsnValueConverter that
 * is handed the binding itself, and then applies it through BindingOperations.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public class DsnBinding : Binding
    {
        public DependencyObject dependencyObject { get; set; }
        public DependencyProperty dependencyProperty { get; set; }

        /// <summary>
        /// When path is a string, the cast makes the call use the PropertyPath constructor that
        /// parses path text. Any other object, such as a DependencyProperty, goes to the
        /// single-object constructor. Without the cast, a string typed as object would reach that
        /// single-object constructor too and would not be parsed as a path.
        /// </summary>
        public DsnBinding(object source, object path)
        {
            //Source初期化
            Source = source;
            //Path的设置
            if (path is string)
                Path = new PropertyPath(path as string);
            else
                Path = new System.Windows.PropertyPath(path);

            Mode = System.Windows.Data.BindingMode.TwoWay;
            // With PropertyChanged, each edit made on the target is written back to the source at
            // once.
            UpdateSourceTrigger = System.Windows.Data.UpdateSourceTrigger.PropertyChanged; //默认值是LostFocus
        }

        public DsnBinding(System.Windows.DependencyObject dependencyObject
            , System.Windows.DependencyProperty dependencyProperty
            , object source, object path)
            : this(source, path)
        {
            // Keeping the target here lets code that holds only the binding, such as the converter
            // built in SetBinding, see which object and property it serves.
            this.dependencyObject = dependencyObject;
            this.dependencyProperty = dependencyProperty;
        }

        public static void SetBinding(DependencyObject dependencyObject, DependencyProperty dependencyProperty, object source, object path)
        {
            DsnBinding binding = new DsnBinding(dependencyObject, dependencyProperty, source, path);
            // The converter is set before BindingOperations.SetBinding because WPF rejects changes
            // to a binding once it is in use.
            binding.Converter = new DsnValueConverter(binding);
            BindingOperations.SetBinding(dependencyObject, dependencyProperty, binding);
        }
    }
}
