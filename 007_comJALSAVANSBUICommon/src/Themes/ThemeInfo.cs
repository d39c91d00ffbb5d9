using System.Windows;

// Default styles of this assembly's controls (SBViewer, SBBaseControl, uPortlet, the shapes...)
// are in Themes/Generic.xaml of this assembly.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
