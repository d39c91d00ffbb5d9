/*
 * Exposes one untyped, settable ValueSource, so a value can be read or assigned without knowing
 * the implementing control's type.
 */
using System.Windows;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Interface;

namespace com.JALSAVAN.WPF.AppCore.Models
{
    /// <summary>
    /// 界面控件基本
    /// </summary>
    public interface IABControlValue
    {
        object ValueSource { get; set; }
    }
    
}
