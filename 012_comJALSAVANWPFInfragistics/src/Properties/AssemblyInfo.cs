using System.Windows;

// Default styles (DefaultStyleKey) of this library's controls live in Themes/Generic.xaml.
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
