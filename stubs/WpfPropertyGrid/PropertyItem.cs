// Stand-in for PropertyItem and PropertyItemValue of the WpfPropertyGrid library (not available): a
// property of the edited component, read and written through its TypeDescriptor.
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Controls.WpfPropertyGrid
{
    public class PropertyItem
    {
        public PropertyGrid Owner { get; private set; }
        public object Component { get; private set; }
        public string Name { get; private set; }
        public string DisplayName { get; private set; }
        public Type PropertyType { get; private set; }
        public bool IsReadOnly { get; private set; }
        public Editor Editor { get; private set; }

        public AttributeCollection Attributes
        {
            get { return Descriptor == null ? AttributeCollection.Empty : Descriptor.Attributes; }
        }

        internal PropertyDescriptor Descriptor
        {
            get { return Component == null ? null : TypeDescriptor.GetProperties(Component)[Name]; }
        }

        public T GetAttribute<T>() where T : Attribute
        {
            return Attributes.OfType<T>().FirstOrDefault();
        }

        public void SetValue(object value)
        {
            PropertyDescriptor descriptor = Descriptor;
            if (value != null && !descriptor.PropertyType.IsInstanceOfType(value))
                value = descriptor.Converter.ConvertFrom(value);
            descriptor.SetValue(Component, value);
        }
    }

    public class PropertyItemValue
    {
        public PropertyItem ParentProperty { get; private set; }

        public object Value
        {
            get { return ParentProperty.Descriptor.GetValue(ParentProperty.Component); }
            set { ParentProperty.SetValue(value); }
        }
    }
}
