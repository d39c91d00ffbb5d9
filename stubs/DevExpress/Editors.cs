// Stand-in for DevExpress.Xpf.Editors.SpinEdit: a plain WPF control that draws nothing.
namespace DevExpress.Xpf.Editors
{
    public class SpinEdit : System.Windows.Controls.Control { }
}
