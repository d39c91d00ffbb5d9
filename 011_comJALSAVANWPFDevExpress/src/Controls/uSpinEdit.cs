/*
 * Subclasses the DevExpress SpinEdit without adding members or behavior.
 */
namespace com.JALSAVAN.WPF.DevExpress.Controls
{
    using global::DevExpress.Xpf.Editors;

    public class uSpinEdit : SpinEdit
    {
        public uSpinEdit()
        {
        }
    }
}
