/*
 * Groups a View, an IViewUI and a ModelBase as three settable properties on one object.
 */
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.WPF.AppCore.Controls;

namespace com.JALSAVAN.WPF.AppCore.Interface
{
    public interface IViewModelBase
    {
        View view { get; set; }
        IViewUI viewUI { get; set; }
        ModelBase model { get; set; }
        
    }
}
