/*
 * Declares five initialization hooks, one taking variable arguments, on a disposable object;
 * callers decide their order.
 */
using System;

namespace com.JALSAVAN.WPF.AppCore.Interface
{
    public interface IVisualTemplate : IDisposable
    {
        void InitThis();
        void InitParameters(params object[] Args);
        void InitControls();
        void InitControlsData();
        void InitLoaded();
    }
}
