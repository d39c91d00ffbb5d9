/*
 * Exposes a settable View instance to implementers visible only inside this assembly.
 */
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.AppCore.Interface
{
    internal interface IContentViewWindow
    {
        View view { get; set; }
    }
}
