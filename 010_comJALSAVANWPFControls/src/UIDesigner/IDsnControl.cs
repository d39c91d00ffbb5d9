namespace com.JALSAVAN.WPF.Controls.UIDesigner
{
    /// <summary>
    /// An element placed on the designer, so a disposable IDsnElement; its DsnProperty holds the
    /// values the property grid edits.
    /// </summary>
    public interface IDsnControl : IDsnElement { }

    /// <summary>
    /// Marks a property object that belongs to an element (effect settings, actions...), so it is
    /// saved with the element rather than as a plain value.
    /// </summary>
    public interface IDsnCustomProperty
    {
    }
}
