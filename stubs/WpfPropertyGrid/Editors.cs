// Stand-in for the editor types of the WpfPropertyGrid library (not available): editors only carry
// their inline template; the collection finds the editor of a type.
using System.Collections.ObjectModel;
using System.Linq;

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
        public abstract void ShowDialog(PropertyItemValue propertyValue, IInputElement commandSource);
    }

    public class EditorCollection : ObservableCollection<Editor>
    {
        public TypeEditor FindTypeEditor(Type editedType)
        {
            return this.OfType<TypeEditor>().FirstOrDefault(p => p.EditedType == editedType);
        }
    }
}
