/*
 * Lets a control report which dependency property carries its bindable value.
 */
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Interface
{
    /// <summary>
    /// 可设定绑定基本接口
    /// </summary>
    public interface IAutoBinding
    {
        DependencyProperty GetValueProperty();
    }
}
