// Stand-in assembly attributes: the XAML namespace of the Infragistics data grid used by 001's views (igDP),
// and 016's access to the internal SR stand-in.
using System.Runtime.CompilerServices;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/DataPresenter", "Infragistics.Windows.DataPresenter")]
[assembly: InternalsVisibleTo("Infragistics.Controls.Editors")]
