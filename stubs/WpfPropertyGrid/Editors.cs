// Stand-in for the editor types of the WpfPropertyGrid library (not available): an editor carries the
// inline template that the grid shows with the property's value (a PropertyItemValue) as content; a
// dialog editor shows the value with a button that calls its ShowDialog. The collection finds the
// editor of a type; properties that name no editor get a check, choice or text editor.
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace System.Windows.Controls.WpfPropertyGrid
{
    public abstract class Editor
    {
        public object InlineTemplate { get; set; }
    }

    public class PropertyEditor : Editor
    {
    }

    public class TypeEditor : Editor
    {
        public TypeEditor(Type editedType, DataTemplate inlineTemplate)
        {
            EditedType = editedType;
            InlineTemplate = inlineTemplate;
        }

        internal Type EditedType { get; private set; }
    }

    public abstract class ShowDialogEditorExt : PropertyEditor
    {
        protected ShowDialogEditorExt()
        {
            // The value as text, with a "..." button at its right.
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(DockPanel));
            FrameworkElementFactory button = new FrameworkElementFactory(typeof(Button));
            button.SetValue(DockPanel.DockProperty, Dock.Right);
            button.SetValue(ContentControl.ContentProperty, "...");
            button.AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(DialogButtonClick));
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding("StringValue") { Mode = BindingMode.OneWay });
            text.SetValue(TextBlock.TextTrimmingProperty, TextTrimming.CharacterEllipsis);
            text.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            panel.AppendChild(button);
            panel.AppendChild(text);
            InlineTemplate = new DataTemplate { VisualTree = panel };
        }

        public abstract void ShowDialog(PropertyItemValue propertyValue, IInputElement commandSource);

        private static void DialogButtonClick(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            PropertyItemValue value = (PropertyItemValue)button.DataContext;
            ((ShowDialogEditorExt)value.ParentProperty.Editor).ShowDialog(value, button);
        }
    }

    public class EditorCollection : ObservableCollection<Editor>
    {
        public TypeEditor FindTypeEditor(Type editedType)
        {
            return this.OfType<TypeEditor>().FirstOrDefault(p => p.EditedType == editedType);
        }
    }

    /// <summary>
    /// Editors of the properties that name none: a check box for bool, a choice of the converter's
    /// standard values (enums), else a text box through the property's converter.
    /// </summary>
    internal static class DefaultEditors
    {
        internal static Editor For(PropertyDescriptor descriptor)
        {
            TypeConverter converter = descriptor.Converter;
            FrameworkElementFactory editor;
            if (descriptor.PropertyType == typeof(bool))
            {
                editor = new FrameworkElementFactory(typeof(CheckBox));
                editor.SetBinding(ToggleButton.IsCheckedProperty, new Binding("Value") { Mode = BindingMode.TwoWay });
            }
            else if (converter.GetStandardValuesSupported() && converter.GetStandardValuesExclusive())
            {
                editor = new FrameworkElementFactory(typeof(ComboBox));
                editor.SetValue(ItemsControl.ItemsSourceProperty, converter.GetStandardValues());
                editor.SetBinding(Selector.SelectedItemProperty, new Binding("Value") { Mode = BindingMode.TwoWay });
            }
            else
            {
                editor = new FrameworkElementFactory(typeof(TextBox));
                editor.SetValue(TextBoxBase.IsReadOnlyProperty, !converter.CanConvertFrom(typeof(string)));
                editor.SetBinding(TextBox.TextProperty, new Binding("StringValue") { Mode = BindingMode.TwoWay, ValidatesOnExceptions = true });
            }
            return new PropertyEditor { InlineTemplate = new DataTemplate { VisualTree = editor } };
        }
    }
}
