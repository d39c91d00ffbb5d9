// Stand-in for the PropertyGrid control of the WpfPropertyGrid library (not available): a plain
// control holding the selection, settings, editors and events the code uses; it builds and draws no
// property rows of its own.
using System.Collections.ObjectModel;
using System.ComponentModel;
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
        private static readonly RoutedEvent PropertyEditingStartedEvent = EventManager.RegisterRoutedEvent("PropertyEditingStarted", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGrid));
        private static readonly RoutedEvent PropertyEditingFinishedEvent = EventManager.RegisterRoutedEvent("PropertyEditingFinished", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PropertyGrid));

        private readonly EditorCollection editors = new EditorCollection();
        private readonly ObservableCollection<CategoryItem> categories = new ObservableCollection<CategoryItem>();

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
            ((PropertyGrid)d).OnSelectedObjectsChanged();
        }

        protected virtual void OnSelectedObjectsChanged()
        {
            EventHandler handler = SelectedObjectsChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public virtual void Dispose()
        {
        }
    }

    public class PropertyValueChangedEventArgs : EventArgs
    {
        public PropertyItem Property { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
    }

    public class ValueChangedArgs : EventArgs
    {
        public PropertyItem PropertyItem { get; private set; }
        public object OldValue { get; private set; }
        public object NewValue { get; private set; }
        public bool IsHandled { get; set; }
    }

    public class CategoryItem : INotifyPropertyChanged
    {
        private bool isExpanded;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Name { get; private set; }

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
