/*
 * InitClassLibrary adds the library's Generic.xaml dictionary to ThemeManager under the key
 * "Infragistics.Generic". The theme-change handler is empty.
 */
using System;
using com.JALSAVAN.WPF.Themes;

namespace com.JALSAVAN.WPF.Infragistics
{
   public static class Manager
    {
       public static void InitClassLibrary()
       { 
           ThemeManager.AddResource(new Uri("pack://application:,,,/com.JALSAVAN.WPF.Infragistics;component/Themes/Generic.xaml", UriKind.RelativeOrAbsolute), "Infragistics.Generic");            
       }

       static void Current_ThemeChanged(ThemeManager.emTheme eTheme)
       {  
       }
    }
}
