/*
 * Describes the editable design properties of one UIElement: its tool name and mode; its size,
 * position, z-order, margin and rotation; and its brushes, padding, border, font set, opacity and
 * effect. It also covers element and content alignment. Apart from the properties, it offers
 * ApplyBindings, GetPropertyName, and save and load pairs for size and location unit values.
 */
using System.Windows;
using System.Windows.Media;
using com.JALSAVAN.WPF.AppCore.Class;


namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    public interface IDsnProperty
    {
        string ToolName { get; set; }

        void ApplyBindings();

        DsnElementMode Mode { get; set; }
        UIElement element { get; set; }
        double Width { get; set; }
        double Height { get; set; }
        double Left { get; set; }
        double Top { get; set; }
        int ZIndex { get; set; }
        Thickness Margin { get; set; }
        double Opacity { get; set; }

        VerticalAlignment VerticalAlignment { get; set; }
        HorizontalAlignment HorizontalAlignment { get; set; }

        Brush Background { get; set; }
        Brush BorderBrush { get; set; }
        Brush Foreground { get; set; }
        Thickness Padding { get; set; }
        Thickness BorderThickness { get; set; }
        FontSet FontSet { get; set; }

        VerticalAlignment VerticalContentAlignment { get; set; }
        HorizontalAlignment HorizontalContentAlignment { get; set; }

        /// <summary>
        /// Effect chooses the kind of effect, while EffectProperty holds its settings as an
        /// EffectPropertyBase.
        /// </summary>
        EffectType Effect { get; set; }
        EffectPropertyBase EffectProperty { get; set; }
        double RotateAngle { get; set; }

        string GetPropertyName();

        /// <summary>
        /// Size and location each have their own Save and Load pair; the saved values are not
        /// exposed here.
        /// </summary>
        void SaveUnitValueOfSize();
        void SaveUnitValueOfLocation();
        void LoadUnitValueOfSize();
        void LoadUnitValueOfLocation();
    }
}
