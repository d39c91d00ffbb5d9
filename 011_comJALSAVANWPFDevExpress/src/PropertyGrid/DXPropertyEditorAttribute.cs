namespace com.JALSAVAN.WPF.DevExpress.PropertyGrid
{
    #region using
    using System;
    #endregion

    /// <summary>
    /// Names the editor template (a key of PropertyGridEditors.xaml, such as "ColorEdit") that the
    /// property grid uses for the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DXPropertyEditorAttribute : Attribute
    {
        public string EditorType { get; set; }
    }
}
