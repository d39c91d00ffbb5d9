/*
 * Exposes a settable FMenuItems value on types that carry menu commands.
 */
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.WPF.AppCore.Interface
{
    public interface IFMenuCommand
    {
        FMenuItems MenuItems { get; set; }
    }
    
}
