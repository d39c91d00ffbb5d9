/*
 * Property-grid editors that hand the editing of a view property to the grid's view-dialog event.
 * The four ShowDialogEditorExt subclasses share one body: they skip null or read-only values, find
 * the owning uPropertyGrid and call RaiseShowViewDialogEditor with the property's component and
 * current value. They write the result back only when that call returns true. The editor instance
 * itself is passed along, so a handler can tell the four kinds apart by type. EditorKeys supplies
 * the resource key that absViewDialogEditor uses as its inline template.
 */
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Controls.Controls;
using System.Windows.Controls.WpfPropertyGrid;


namespace com.JALSAVAN.SB.UI.Common.SBViewDesigner.Class
{
    public static class EditorKeys
    {
        /// <summary>
        /// A ComponentResourceKey scoped to EditorKeys with the id "DialogEditor". The matching
        /// template has to be defined in a resource dictionary under this same key.
        /// </summary>
        private static ComponentResourceKey _DialogEditorKey = new ComponentResourceKey(typeof(EditorKeys), "DialogEditor");
        public static ComponentResourceKey DialogEditorKey
        {
            get
            {
                return _DialogEditorKey;
            }
        }
    }
    public abstract class absViewDialogEditor : PropertyEditor
    {
        private View view;
        public absViewDialogEditor(View view)
        {
            this.view = view;
            // Assigns the key rather than a template, so the actual template is resolved through
            // that resource key.
            base.InlineTemplate = EditorKeys.DialogEditorKey;
        }
    }
    public class ViewDialogEditorImageSelector : ShowDialogEditorExt
    {
        public override void ShowDialog(PropertyItemValue propertyValue, System.Windows.IInputElement commandSource)
        {
            if (propertyValue == null)
            {
                return;
            }
            if (propertyValue.ParentProperty.IsReadOnly)
            {
                return;
            }
            object component = propertyValue.ParentProperty.Component;
            object result = null;
            uPropertyGrid propertyGrid = PropertyGridHelper.PropertyGrid(propertyValue) as uPropertyGrid;
            // The handler receives the component and the current value in an object array and
            // returns the new value through result. A false return leaves the property unchanged.
            if (propertyGrid.RaiseShowViewDialogEditor(propertyGrid, this, new object[] { component, propertyValue.Value }, ref result))
            {
                propertyValue.Value = result;
            }
        }
    }
    /// <summary>
    /// Same body as ViewDialogEditorImageSelector; only the type of the editor passed to the grid's
    /// handler differs, as with the two classes below.
    /// </summary>
    public class ViewDialogEditorAction : ShowDialogEditorExt
    {
        public override void ShowDialog(PropertyItemValue propertyValue, System.Windows.IInputElement commandSource)
        {
            if (propertyValue == null)
            {
                return;
            }
            if (propertyValue.ParentProperty.IsReadOnly)
            {
                return;
            }
            object component = propertyValue.ParentProperty.Component;
            object result = null;
            uPropertyGrid propertyGrid = PropertyGridHelper.PropertyGrid(propertyValue) as uPropertyGrid;
            if (propertyGrid.RaiseShowViewDialogEditor(propertyGrid, this, new object[] { component, propertyValue.Value }, ref result))
            {
                propertyValue.Value = result;
            }
        }
    }
    public class ViewDialogEditorData : ShowDialogEditorExt
    {
        public override void ShowDialog(PropertyItemValue propertyValue, System.Windows.IInputElement commandSource)
        {
            if (propertyValue == null)
            {
                return;
            }
            if (propertyValue.ParentProperty.IsReadOnly)
            {
                return;
            }
            object component = propertyValue.ParentProperty.Component;
            object result = null;
            uPropertyGrid propertyGrid = PropertyGridHelper.PropertyGrid(propertyValue) as uPropertyGrid;
            if (propertyGrid.RaiseShowViewDialogEditor(propertyGrid, this, new object[] { component, propertyValue.Value }, ref result))
            {
                propertyValue.Value = result;
            }
        }
    }
    public class ViewDialogEditorEvent : ShowDialogEditorExt
    {
        public override void ShowDialog(PropertyItemValue propertyValue, System.Windows.IInputElement commandSource)
        {
            if (propertyValue == null)
            {
                return;
            }
            if (propertyValue.ParentProperty.IsReadOnly)
            {
                return;
            }
            object component = propertyValue.ParentProperty.Component;
            object result = null;
            uPropertyGrid propertyGrid = PropertyGridHelper.PropertyGrid(propertyValue) as uPropertyGrid;
            if (propertyGrid.RaiseShowViewDialogEditor(propertyGrid, this, new object[] { component, propertyValue.Value }, ref result))
            {
                propertyValue.Value = result;
            }
        }
    }
}
