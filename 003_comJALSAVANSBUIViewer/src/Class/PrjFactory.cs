/*
 * Creates views by enum value: ViewOption gets a new ViewOption, while any other value calls
 * WindowsHelper.MsgBox개발참조 and returns null.
 */
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Views;
using com.JALSAVAN.SB.UI.Viewer.Views;
using com.JALSAVAN.WPF.AppCore.Class;

namespace com.JALSAVAN.SB.UI.Viewer.Class
{
    public static class PrjFactory
    {
        public enum emView { ViewOption }

        public static View View(emView emView, params object[] parameters)
        {
            View view = null;
            
            switch (emView)
            {
                case emView.ViewOption:
                    view = new ViewOption();
                    break;
                
                default:
                    WindowsHelper.MsgBox개발참조(null);
                    return null;
            }
            // InitParameters runs only when at least one extra argument is passed, so a call with
            // no parameters leaves the view as constructed.
            if (parameters.Length > 0) view.InitParameters(parameters);
            return view;
        }    
    }
}
