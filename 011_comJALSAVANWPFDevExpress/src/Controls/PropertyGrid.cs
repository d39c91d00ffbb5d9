/*
 * A DevExpress property grid that builds its own rows. When the selected object changes, it
 * collects the object's public writable instance properties as PropertyFiled items and supplies
 * them as property definitions. Each row's editor comes from one shared resource dictionary
 * through BaseDataEditorsTemplateSelector. The rebuild is posted to the dispatcher, and the base
 * selection handling runs after it. Hosts can handle ShowViewDialogEditor to supply a value from a
 * dialog.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    #region using
    using System;
    using System.Collections.Generic;
    using global::DevExpress.Xpf.PropertyGrid;
    using System.Windows;
    using System.Reflection;
    using com.JALSAVAN.WPF.AppCore.Class;
    using System.Windows.Controls;
    using WPF.AppCore.Attributes;
    using com.JALSAVAN.WPF.DevExpress.PropertyGrid;
    using com.JALSAVAN.Framework.Utility;
    using System.Windows.Threading;
    using System.Threading;
    #endregion
    
    public class PropertyGrid : PropertyGridControl
    {
        private ResourceDictionary rdEditors = null;
        public PropertyGrid()
        {
            this.ShowCategories = true;
            rdEditors = new ResourceDictionary();
            // The dictionary must hold "DescriptionTemplate" and a DataTemplate for every
            // TemplateName that PropertyFiled can produce; the selector below is handed this same
            // instance.
            rdEditors.Source = new Uri(@"/com.JALSAVAN.WPF.DevExpress;component/ResourceDictionaries/PropertyGridEditors.xaml", UriKind.RelativeOrAbsolute);
            this.DescriptionTemplate = rdEditors["DescriptionTemplate"] as DataTemplate;
            this.PropertyDefinitionTemplateSelector = new BaseDataEditorsTemplateSelector() { RDEditors = rdEditors };
            this.ShowDescriptionIn = DescriptionLocation.ToolTipAndPanel;
            ExpandCategoriesWhenSelectedObjectChanged = true;
            this.ShowProperties = ShowPropertiesMode.WithPropertyDefinitions;
        }

        protected override void OnSelectedObjectChanged(object oldValue)
        {
            //使用异步操作实现刷新属性控件
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(() =>
            {
                if (this.SelectedObject != null)
                {
                    this.PropertyDefinitionsSource = GetPropertyDefinitionsSource(this.SelectedObject);
                }
                this.XOnSelectedObjectChanged(oldValue);
            }));
        }

        private System.Collections.IEnumerable GetPropertyDefinitionsSource(object selectedObject)
        {
            List<PropertyFiled> list = new List<PropertyFiled>();
            PropertyInfo[] propertyInfos = selectedObject.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            foreach (PropertyInfo item in propertyInfos)
            {
                if (item.CanWrite)
                {
                    list.Add(new PropertyFiled(item));
                }
            }
            return list;
        }

        public delegate bool ShowViewDialogEditorEventHandler(PropertyGrid sender, PropertyFiled propertyFiled, object value, ref object returnValue);

        public event ShowViewDialogEditorEventHandler ShowViewDialogEditor;


        /// <summary>
        /// Returns false and leaves returnValue untouched when no handler is attached; with several
        /// handlers, only the last one's result is returned.
        /// </summary>
        public bool RaiseShowViewDialogEditor(PropertyFiled propertyFiled,object value, ref object returnValue)
        {
            if (ShowViewDialogEditor != null)
            {
                return ShowViewDialogEditor(this, propertyFiled, value, ref returnValue);
            }
            return false;
        }

        /// <summary>
        /// Lets the posted lambda reach the base implementation; calling the override instead would
        /// post the work again.
        /// </summary>
        void XOnSelectedObjectChanged(object c) {
            base.OnSelectedObjectChanged(c);
        }
    }
}
