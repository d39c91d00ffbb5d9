/*
 * Requires implementers to expose a readable and writable view name string.
 */
namespace com.JALSAVAN.WPF.AppCore.Interface
{
    public interface IView
    {
        string ViewName { get; set; }
    }
}
