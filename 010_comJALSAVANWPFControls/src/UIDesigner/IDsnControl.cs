namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// An element placed on the designer; its DsnProperty holds the values the property grid edits.
    /// </summary>
    public interface IDsnControl
    {
        IDsnProperty DsnProperty { get; set; }
    }

    /// <summary>
    /// Marks a property object that belongs to an element (effect settings, actions...), so it is
    /// saved with the element rather than as a plain value.
    /// </summary>
    public interface IDsnCustomProperty
    {
    }
}
