/*
 * Static helpers that show the app's own message box and input box, report exceptions to the user
 * and to absAppInfo.RaiseExceptionCatch, track modal state and end dialogs with a result. MsgBox
 * is the single display path, and the exception and placeholder helpers only format text for it.
 * DialogResult and InputBoxTrans share absAppInfo.tmpVariables. Closing with true and return
 * objects stores them there, and InputBoxTrans reads the first value after its window's ShowDialog
 * returns true.
 */
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.AppCore.Views;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Threading;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class WindowsHelper
    {
        public static MessageBoxResult MsgBox(string message, string description = null, MessageBoxButton messageBoxButton = MessageBoxButton.OK, MessageBoxImage? messageBoxImage = null, string title = null)
        {
            if (title == null)
            {
                title = absAppInfo.app.Name;
            }
            // When no description is passed, the text after the first newline becomes the
            // description: "Save failed\nDisk full" gives message "Save failed" and description
            // "Disk full". A newline at index 0 does not split, since IndexOf must be above 0.
            if (TypeHelper.IsNullEmpty(description) && message.IndexOf("\n") > 0)
            {
                description = message.Substring(message.IndexOf("\n") + 1);
                message = message.Substring(0, message.IndexOf("\n"));
            }
            MessageBoxResult result = MessageBoxResult.Cancel;
            WaitHelper.Wait(false);
            try
            {
                winMessageBoxTrans msgTT = new winMessageBoxTrans(WindowStartupLocation.CenterScreen);
                msgTT.Model.Title = title;
                msgTT.Model.Message = message;
                msgTT.Model.Description = description;
                msgTT.MessageBoxButton = messageBoxButton;
                // Without an explicit image, YesNo and YesNoCancel get the Question icon and every
                // other button set gets Asterisk.
                if (messageBoxImage == null)
                {
                    if (messageBoxButton == MessageBoxButton.YesNo || messageBoxButton == MessageBoxButton.YesNoCancel)
                    {
                        msgTT.Model.MessageBoxImage = MessageBoxImage.Question;
                    }
                    else
                    {
                        msgTT.Model.MessageBoxImage = MessageBoxImage.Asterisk;
                    }
                }
                else
                {
                    msgTT.Model.MessageBoxImage = (MessageBoxImage)messageBoxImage;
                }
                result = msgTT.ShowDialog();
            }
            catch
            {
                // If building or showing the custom dialog throws, the stock MessageBox shows
                // message and description joined by a newline, with only an OK button, whatever
                // buttons and title were requested.
                result = MessageBox.Show(message + "\n" + description);
            }
            return result;
        }

        public static void MsgBox준비중()
        {
            MsgBox(com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Notyet_Msg, com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Notyet_Desc);
        }

        public static void MsgBox개발참조(string msg = null)
        {
            // IsDebugMode is true only while a debugger is attached, and only then is msg shown
            // between the two fixed lines.
            if (IsDebugMode)
            {
                MsgBox(com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Msg, string.Format("{0}\r\n{1}\r\n{2}"
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_NotDev
                    , msg
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Desc));
            }
            else
            {
                MsgBox(com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Msg, string.Format("{0}\r\n{1}"
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_NotDev
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Desc));
            }

            // Runs after the box closes, in either mode, passing msg wrapped in an
            // ArgumentException.
            absAppInfo.RaiseExceptionCatch(new ArgumentException(msg, "개발참조"));
        }

        /// <summary>
        /// Extension on Exception. As in MsgBox개발참조, the text from AppMethods.GetExceptionMessage
        /// appears only under a debugger, and ex is forwarded to absAppInfo.RaiseExceptionCatch
        /// once the box closes.
        /// </summary>
        public static void MsgExceptionCatch(this Exception ex, string msg = null)
        {
            if (msg == null)
            {
                msg = "예외가 발생했습니다.";
            }
            if (IsDebugMode)
            {
                string strMessage = AppMethods.GetExceptionMessage(ex);

                MsgBox(com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Msg, string.Format("{0}\r\n{1}\r\n{2}"
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_NotDev
                    , strMessage
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Desc));
            }
            else
            {
                MsgBox(com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Msg, string.Format("{0}\r\n{1}"
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_NotDev
                    , com.JALSAVAN.WPF.Themes.Language.Lang.Common_Popup_Exception_Desc));
            }

            absAppInfo.RaiseExceptionCatch(ex);
        }

        public static void MsgBoxCode(string code)
        {
            // For code "E12" the reference text becomes "ExceptionCode:E12".
            MsgBox개발참조(string.Format("ExceptionCode:{0}", code));
        }

        public static ResultSet InputBoxTrans(string title, string message = null, string content = null)
        {
            ViewInputBoxTrans view = new ViewInputBoxTrans();
            view.InitParameters(title, message, content);
            winWindow win = new winWindow(view, winWindow.emWindowMode.NoneTrans);
            win.Title = title;
            // winWindow.ShowDialog returns bool here. On true, the first entry of
            // absAppInfo.tmpVariables is taken as the entered text.
            if (win.ShowDialog())
            {
                return new ResultSet(true, absAppInfo.tmpVariables.Values[0]);
            }
            return new ResultSet(false);
        }

        public static void IsDialogWindowCheck(Window win)
        {
            if (absAppInfo.ViewMain == null)
            {
                return;
            }
            // Queued at Loaded priority, so the modal state is read after this call returns. While
            // a modal dialog runs on this thread, the main view stops taking clicks and focus;
            // otherwise both are restored.
            win.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, (ThreadStart)(() =>
            {
                if (ComponentDispatcher.IsThreadModal)
                {
                    absAppInfo.ViewMain.IsHitTestVisible = false;
                    absAppInfo.ViewMain.Focusable = false;
                }
                else
                {
                    absAppInfo.ViewMain.IsHitTestVisible = true;
                    absAppInfo.ViewMain.Focusable = true;
                }
            }));
        }

        public static bool IsModal { get { return ComponentDispatcher.IsThreadModal; } }

        public static bool IsActiveMainWindow
        {
            get
            {
                // Compares the first active window with MainWindow. When no window is active, this
                // is true only if MainWindow is also null.
                Window active = Application.Current.Windows.OfType<Window>().Where(p => p.IsActive).FirstOrDefault();
                return active == Application.Current.MainWindow;
            }
        }

        public static void DialogResult(Window win, bool bResult, params object[] returnObjects)
        {
            // Return objects are stored only on a positive result with at least one object;
            // otherwise the previous tmpVariables stay as they were.
            if (bResult && returnObjects.Length > 0)
            {
                absAppInfo.tmpVariables = new TempVariables(returnObjects);
            }
            win.Dispatcher.BeginInvoke(DispatcherPriority.Input, (ThreadStart)(() =>
            {
                // Setting DialogResult is valid only on a window shown with ShowDialog, and it
                // also closes that window. A modeless window would throw, so it is closed
                // directly. IsModal checks the thread, not this particular window.
                if (IsModal)
                {
                    win.DialogResult = bResult;
                }
                else
                {
                    win.Close();
                }
            }));
        }

        public static bool IsDesignMode
        {
            get
            {
                // Reads the default of the design-mode property's metadata, which is false at run
                // time and true where a designer has overridden it.
                return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
            }
        }

        public static bool IsDebugMode { get { return Debugger.IsAttached; } }

        /// <summary>
        /// UI물리 스레드에서 대기중인 작업 우선순위 dispatcherPriority이상을 처리하는 UI표현 메서드이며, OPS Toolkit 처리용으로만 사용됩니다.
        /// </summary>
        /// <param name="dispatcherObject">DispatcherObject</param>
        /// <param name="dispatcherPriority">대상 우선순위</param>
        public static void UIInvoke(DispatcherObject dispatcherObject, DispatcherPriority dispatcherPriority)
        {
            // The delegate is empty. Invoke blocks until the dispatcher reaches it at the given
            // priority, so work queued ahead at that priority or higher has run by the time it
            // returns.
            dispatcherObject.Dispatcher.Invoke(dispatcherPriority, (ThreadStart)(() =>
            {
                // OPS toolkit 처리용
            }));
        }
    }
}
