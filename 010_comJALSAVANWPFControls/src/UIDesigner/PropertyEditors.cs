using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.WpfPropertyGrid;
using System.Windows.Data;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.Controls.UIDesigner.PropertyEditors
{
    /// <summary>
    /// Inline slider for a numeric property; its range and step come from the property's
    /// NumberRange attribute.
    /// </summary>
    public class SliderEditor : PropertyEditor
    {
        public SliderEditor()
        {
            FrameworkElementFactory sliderFactory = new FrameworkElementFactory(typeof(Slider));
            sliderFactory.SetBinding(Slider.ValueProperty, new Binding("Value") { Mode = BindingMode.TwoWay });
            // The range depends on the property item in the DataContext, so it is set once the
            // slider is loaded.
            sliderFactory.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(SliderLoaded));
            InlineTemplate = new DataTemplate { VisualTree = sliderFactory };
        }

        private void SliderLoaded(object sender, RoutedEventArgs e)
        {
            Slider slider = (Slider)sender;
            PropertyItemValue value = slider.DataContext as PropertyItemValue;
            NumberRangeAttribute range = value == null ? null : value.ParentProperty.GetAttribute<NumberRangeAttribute>();
            if (range == null) return;
            slider.Minimum = range.Minimum;
            slider.Maximum = range.Maximum;
            slider.TickFrequency = range.Tick;
        }
    }

    /// <summary>
    /// Inline masked text editor for a password property.
    /// </summary>
    public class PasswordEditor : PropertyEditor
    {
        public PasswordEditor()
        {
            // PasswordBox.Password is not a dependency property, so it is copied in on load and
            // written back on every change instead of being bound.
            FrameworkElementFactory passwordFactory = new FrameworkElementFactory(typeof(PasswordBox));
            passwordFactory.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(PasswordLoaded));
            InlineTemplate = new DataTemplate { VisualTree = passwordFactory };
        }

        private void PasswordLoaded(object sender, RoutedEventArgs e)
        {
            PasswordBox passwordBox = (PasswordBox)sender;
            passwordBox.Loaded -= PasswordLoaded;
            PropertyItemValue value = passwordBox.DataContext as PropertyItemValue;
            if (value == null) return;
            passwordBox.Password = value.Value as string ?? string.Empty;
            passwordBox.PasswordChanged += (s, args) => value.Value = passwordBox.Password;
        }
    }

    /// <summary>
    /// Dialog editor for a property that holds an object of its own (effect settings): the object
    /// is edited in a ViewSubPropertySettings grid beside a preview of the element, and written
    /// back on OK.
    /// </summary>
    public class SubProperiesSettings : ShowDialogEditorExt
    {
        public override void ShowDialog(PropertyItemValue propertyValue, IInputElement commandSource)
        {
            if (propertyValue == null || propertyValue.Value == null || propertyValue.ParentProperty.IsReadOnly) return;

            IDsnProperty dsnProperty = propertyValue.ParentProperty.Component as IDsnProperty;
            ViewSubPropertySettings view = new ViewSubPropertySettings();
            view.InitParameters(propertyValue.Value.GetType(), dsnProperty == null ? null : dsnProperty.element, propertyValue.Value);

            winWindow win = new winWindow(view, winWindow.emWindowMode.OkCancel);
            if (win.ShowDialog())
            {
                propertyValue.Value = absAppInfo.tmpVariables.Values[0];
            }
        }
    }
}
