// Stand-in for CategorizedLayout (namespace .Design) and KaxamlTheme (namespace .Themes) of the
// WpfPropertyGrid library (not available): an empty layout control and an empty theme dictionary.
namespace System.Windows.Controls.WpfPropertyGrid.Design
{
    public class CategorizedLayout : Control
    {
    }
}

namespace System.Windows.Controls.WpfPropertyGrid.Themes
{
    public class KaxamlTheme : ResourceDictionary
    {
    }
}
