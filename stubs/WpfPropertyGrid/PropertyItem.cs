// Stand-in for PropertyItem and PropertyItemValue of the WpfPropertyGrid library (not available): a
// property of the edited component (or of each of several, then given as an object[]), read and
// written through its TypeDescriptor; the value that editors bind goes through the grid's events.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Controls.WpfPropertyGrid
{
    public class PropertyItem
    {
        private readonly PropertyDescriptor thisDescriptor;

        internal PropertyItem(PropertyGrid owner, object component, PropertyDescriptor descriptor, Editor editor)
        {
            Owner = owner;
            Component = component;
            thisDescriptor = descriptor;
            Name = descriptor.Name;
            DisplayName = descriptor.DisplayName;
            PropertyType = descriptor.PropertyType;
            IsReadOnly = descriptor.IsReadOnly;
            Editor = editor;
            PropertyValue = new PropertyItemValue(this);
            // Changes made elsewhere (canvas, undo) show in the editor.
            foreach (object item in Components)
                DescriptorOf(item).AddValueChanged(item, OnComponentValueChanged);
        }

        public PropertyGrid Owner { get; private set; }
        public object Component { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public Type PropertyType { get; private set; }
        public bool IsReadOnly { get; private set; }
        public Editor Editor { get; private set; }

        public AttributeCollection Attributes
        {
            get { return thisDescriptor.Attributes; }
        }

        internal PropertyItemValue PropertyValue { get; private set; }
        internal string Category { get { return thisDescriptor.Category; } }
        internal string Description { get { return thisDescriptor.Description; } }
        internal TypeConverter Converter { get { return thisDescriptor.Converter; } }

        internal int Order
        {
            get
            {
                PropertyOrderAttribute order = GetAttribute<PropertyOrderAttribute>();
                return order == null ? 0 : order.Order;
            }
        }

        private IEnumerable<object> Components
        {
            get { return Component as object[] ?? new[] { Component }; }
        }

        private PropertyDescriptor DescriptorOf(object item)
        {
            return TypeDescriptor.GetProperties(item)[Name];
        }

        public T GetAttribute<T>() where T : Attribute
        {
            return Attributes.OfType<T>().FirstOrDefault();
        }

        /// <summary>Several objects show a value only where all of them hold the same.</summary>
        internal object GetValue()
        {
            object[] values = Components.Select(p => DescriptorOf(p).GetValue(p)).ToArray();
            return values.All(p => Equals(p, values[0])) ? values[0] : null;
        }

        internal object ConvertValue(object value)
        {
            if (value != null && !PropertyType.IsInstanceOfType(value))
                value = Converter.ConvertFrom(value);
            return value;
        }

        /// <summary>Sets the value on each component, raising none of the grid's events.</summary>
        public void SetValue(object value)
        {
            value = ConvertValue(value);
            foreach (object item in Components)
                DescriptorOf(item).SetValue(item, value);
            PropertyValue.OnValueChanged();
        }

        internal void Detach()
        {
            foreach (object item in Components)
                DescriptorOf(item).RemoveValueChanged(item, OnComponentValueChanged);
        }

        private void OnComponentValueChanged(object sender, EventArgs e)
        {
            PropertyValue.OnValueChanged();
        }
    }

    public class PropertyItemValue : INotifyPropertyChanged
    {
        internal PropertyItemValue(PropertyItem parentProperty)
        {
            ParentProperty = parentProperty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public PropertyItem ParentProperty { get; private set; }

        /// <summary>Setting it goes through the grid's PrePropertyValueChanged and PropertyValueChanged.</summary>
        public object Value
        {
            get { return ParentProperty.GetValue(); }
            set { ParentProperty.Owner.ChangeValue(ParentProperty, value); }
        }

        /// <summary>The value as text through the property's converter, for the text editors.</summary>
        public string StringValue
        {
            get { return ParentProperty.Converter.ConvertToString(Value); }
            set { Value = ParentProperty.Converter.ConvertFromString(value); }
        }

        internal void OnValueChanged()
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null) return;
            handler(this, new PropertyChangedEventArgs("Value"));
            handler(this, new PropertyChangedEventArgs("StringValue"));
        }
    }
}
