/*
 * Maps each emView value to a new instance of its view class and, when extra arguments are passed,
 * hands them to that view through InitParameters before returning it.
 */
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Class;
using com.JALSAVAN.SB.UI.Common.Views;

namespace com.JALSAVAN.SB.UI.Common.Class
{
    public static class CommonFactory
    {
        /// <summary>
        /// 1. emView 에서 지정한  View 인스턴스 반환.
        /// </summary>
        /// <param name="emView"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static View ViewFactory(emView emView, params object[] parameters)
        {
            // Stays null only on the default path, which returns before InitParameters is reached.
            View result = null;

            switch (emView)
            {
                case emView.ViewLogIn:
                    result = new LogIn();
                    break;
                case emView.ViewLoginHistory:
                    result = new ViewLoginHistory();
                    break;
                case emView.ViewPasswordSetting:
                    result = new ViewPasswordSetting();
                    break;
                case emView.ViewAppInformation:
                    result = new ViewAppInformation();
                    break;
                default:
                    // Reached only for values outside the four declared members, such as an
                    // integer cast to emView. Callers must therefore handle a null result.
                    WindowsHelper.MsgBox개발참조();
                    return null;
            }

            //키 정보 연동 - 쿼리스틸 방식
            if (parameters.Length > 0)
            {
                // An empty params array means the view keeps its default state. For example,
                // ViewFactory(emView.ViewLogIn) skips this call.
                result.InitParameters(parameters);
            }

            return result;
        }

        /// <summary>
        /// Each member is matched by one case in ViewFactory, so a new member needs a matching case
        /// there or it falls into the default branch.
        /// </summary>
        public enum emView
        {
            ViewLogIn,
            ViewPasswordSetting,
            ViewAppInformation,
            ViewLoginHistory
        }
    }
}
