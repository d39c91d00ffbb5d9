// Stand-in for the attributes of the WpfPropertyGrid library (not available) that the code puts on
// the properties it shows in the grid.
namespace System.Windows.Controls.WpfPropertyGrid
{
    public sealed class PropertyOrderAttribute : Attribute
    {
        public PropertyOrderAttribute(int order)
        {
            Order = order;
        }

        /// <summary>Place of the property within its category.</summary>
        internal int Order { get; private set; }
    }

    public sealed class PropertyEditorAttribute : Attribute
    {
        public PropertyEditorAttribute(Type editorType)
        {
            EditorType = editorType.AssemblyQualifiedName;
        }

        /// <summary>The editor's type name, kept as text.</summary>
        public string EditorType { get; private set; }
    }

    public sealed class NumberRangeAttribute : Attribute
    {
        public NumberRangeAttribute(double minimum, double maximum, double tick)
        {
            Minimum = minimum;
            Maximum = maximum;
            Tick = tick;
        }

        public double Minimum { get; private set; }
        public double Maximum { get; private set; }
        public double Tick { get; private set; }
    }

    public sealed class ClearValueAttribute : Attribute
    {
        public ClearValueAttribute(string value)
        {
        }
    }
}
