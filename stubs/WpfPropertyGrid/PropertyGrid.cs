// Stand-in for the PropertyGrid control of the WpfPropertyGrid library (not available): for the
// selected object(s) it lists one PropertyItem per browsable property, grouped by category
// (Categories) and drawn by its Layout, each with the editor the code gives (a PropertyEditor
// attribute, a TypeEditor from Editors) or a plain one. A change raises PrePropertyValueChanged
// (IsHandled cancels it), sets the value and raises PropertyValueChanged.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls.WpfPropertyGrid.Design;
using System.Windows.Media;

namespace System.Windows.Controls.WpfPropertyGrid
{
    public enum PropertyDisplayMode
    {
        All
    }

    public delegate void PropertyValueChangedEventHandler(object sender, PropertyValueChangedEventArgs e);

    public class PropertyGrid : Control, INotifyPropertyChanged, IDisposable
    {
        public delegate void PrePropertyValueChangedEventHandler(ValueChangedArgs e);

        private static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid), new PropertyMetadata(null, OnSelectionChanged));
        private static readonly DependencyProperty SelectedObjectsProperty = DependencyProperty.Register("SelectedObjects", typeof(object[]), typeof(PropertyGrid), new PropertyMetadata(null, OnSelectionChanged));
        internal static readonly RoutedEvent PropertyEditingStartedEvent = EventManager.RegisterRoutedEvent("PropertyEditingStarted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGrid));
        internal static readonly RoutedEvent PropertyEditingFinishedEvent = EventManager.RegisterRoutedEvent("PropertyEditingFinished", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGrid));

        private readonly EditorCollection editors = new EditorCollection();
        private readonly ObservableCollection<CategoryItem> categories = new ObservableCollection<CategoryItem>();
        private readonly Dictionary<string, Editor> attributeEditors = new Dictionary<string, Editor>();
        private bool isSyncing;

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler SelectedObjectsChanged;
        public event PrePropertyValueChangedEventHandler PrePropertyValueChanged;
        public event PropertyValueChangedEventHandler PropertyValueChanged;

        public event RoutedEventHandler PropertyEditingStarted
        {
            add { AddHandler(PropertyEditingStartedEvent, value); }
            remove { RemoveHandler(PropertyEditingStartedEvent, value); }
        }

        public event RoutedEventHandler PropertyEditingFinished
        {
            add { AddHandler(PropertyEditingFinishedEvent, value); }
            remove { RemoveHandler(PropertyEditingFinishedEvent, value); }
        }

        /// <summary>The first of SelectedObjects; setting one sets the other.</summary>
        public object SelectedObject
        {
            get { return GetValue(SelectedObjectProperty); }
            set { SetValue(SelectedObjectProperty, value); }
        }

        public object[] SelectedObjects
        {
            get { return (object[])GetValue(SelectedObjectsProperty); }
            set { SetValue(SelectedObjectsProperty, value); }
        }

        public Control Layout { get; set; }
        public Visibility PropertyFilterVisibility { get; set; }
        public PropertyDisplayMode PropertyDisplayMode { get; set; }
        public bool ShowAttachedProperties { get; set; }
        public bool ShowReadOnlyProperties { get; set; }
        public Brush ItemsForeground { get; set; }

        public EditorCollection Editors
        {
            get { return editors; }
        }

        public ObservableCollection<CategoryItem> Categories
        {
            get { return categories; }
        }

        private static void OnSelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            PropertyGrid grid = (PropertyGrid)d;
            if (grid.isSyncing) return;
            grid.isSyncing = true;
            if (e.Property == SelectedObjectProperty)
            {
                grid.SelectedObjects = e.NewValue == null ? null : new[] { e.NewValue };
            }
            else
            {
                object[] selected = (object[])e.NewValue;
                grid.SelectedObject = selected == null || selected.Length == 0 ? null : selected[0];
            }
            grid.isSyncing = false;
            grid.OnSelectedObjectsChanged();
        }

        protected virtual void OnSelectedObjectsChanged()
        {
            BuildCategories();
            EventHandler handler = SelectedObjectsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>
        /// Several objects share the properties that all of them have (same name and type); their
        /// items get the object[] as component. Categories keep the order in which they first
        /// come, properties within one follow PropertyOrder.
        /// </summary>
        private void BuildCategories()
        {
            ClearCategories();
            object[] selected = SelectedObjects;
            List<PropertyItem> items = new List<PropertyItem>();
            if (selected != null && selected.Length > 0)
            {
                object component = selected.Length == 1 ? selected[0] : selected;
                foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(selected[0]))
                {
                    if (!descriptor.IsBrowsable || (descriptor.IsReadOnly && !ShowReadOnlyProperties)) continue;
                    DependencyPropertyDescriptor dependencyDescriptor = DependencyPropertyDescriptor.FromProperty(descriptor);
                    if (dependencyDescriptor != null && dependencyDescriptor.IsAttached && !ShowAttachedProperties) continue;
                    if (selected.Skip(1).Any(p => { PropertyDescriptor other = TypeDescriptor.GetProperties(p)[descriptor.Name]; return other == null || other.PropertyType != descriptor.PropertyType; })) continue;
                    items.Add(new PropertyItem(this, component, descriptor, FindEditor(descriptor)));
                }
            }
            foreach (IGrouping<string, PropertyItem> group in items.GroupBy(p => p.Category))
                categories.Add(new CategoryItem(group.Key, group.OrderBy(p => p.Order).ToList()));

            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs("Categories"));
            CategorizedLayout layout = Layout as CategorizedLayout;
            if (layout != null)
                layout.Show(this);
        }

        private void ClearCategories()
        {
            foreach (CategoryItem category in categories)
                foreach (PropertyItem property in category.Properties)
                    property.Detach();
            categories.Clear();
        }

        /// <summary>
        /// The editor that the property's PropertyEditor attribute names (one instance per type),
        /// else the TypeEditor of its type or of a base type, else a plain one.
        /// </summary>
        private Editor FindEditor(PropertyDescriptor descriptor)
        {
            PropertyEditorAttribute attribute = descriptor.Attributes.OfType<PropertyEditorAttribute>().FirstOrDefault();
            if (attribute != null)
            {
                Editor editor;
                if (!attributeEditors.TryGetValue(attribute.EditorType, out editor))
                    attributeEditors[attribute.EditorType] = editor = (Editor)Activator.CreateInstance(Type.GetType(attribute.EditorType));
                return editor;
            }
            for (Type type = descriptor.PropertyType; type != null; type = type.BaseType)
            {
                TypeEditor typeEditor = editors.FindTypeEditor(type);
                if (typeEditor != null)
                    return typeEditor;
            }
            return DefaultEditors.For(descriptor);
        }

        /// <summary>An editor's change: validated by PrePropertyValueChanged, then set and announced.</summary>
        internal void ChangeValue(PropertyItem property, object value)
        {
            object oldValue = property.GetValue();
            ValueChangedArgs args = new ValueChangedArgs(property, oldValue, property.ConvertValue(value));
            PrePropertyValueChangedEventHandler preHandler = PrePropertyValueChanged;
            if (preHandler != null)
                preHandler(args);
            if (args.IsHandled)
            {
                // The editor shows the value that was kept.
                property.PropertyValue.OnValueChanged();
                return;
            }
            property.SetValue(args.NewValue);
            PropertyValueChangedEventHandler handler = PropertyValueChanged;
            if (handler != null)
                handler(this, new PropertyValueChangedEventArgs(property, oldValue, property.PropertyValue));
        }

        public virtual void Dispose()
        {
            ClearCategories();
        }
    }

    public class PropertyValueChangedEventArgs : EventArgs
    {
        internal PropertyValueChangedEventArgs(PropertyItem property, object oldValue, PropertyItemValue newValue)
        {
            Property = property;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public PropertyItem Property { get; private set; }
        public object OldValue { get; private set; }

        /// <summary>The property's PropertyItemValue, whose Value is the new value.</summary>
        public object NewValue { get; private set; }
    }

    public class ValueChangedArgs : EventArgs
    {
        internal ValueChangedArgs(PropertyItem propertyItem, object oldValue, object newValue)
        {
            PropertyItem = propertyItem;
            OldValue = oldValue;
            NewValue = newValue;
        }

        public PropertyItem PropertyItem { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        public bool IsHandled { get; set; }
    }

    public class CategoryItem : INotifyPropertyChanged
    {
        private bool isExpanded = true;

        internal CategoryItem(string name, List<PropertyItem> properties)
        {
            Name = name;
            Properties = properties;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }
        internal List<PropertyItem> Properties { get; private set; }

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded == value) return;
                isExpanded = value;
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                    handler(this, new PropertyChangedEventArgs("IsExpanded"));
            }
        }
    }
}
