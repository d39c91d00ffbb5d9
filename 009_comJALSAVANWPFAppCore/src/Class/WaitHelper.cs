/*
 * Keeps a global busy state for the UI: while any wait is open, the main window ignores mouse
 * input, the cursor shows Wait, and an optional WaitElement is visible. WaitStart pushes a message
 * onto WaitMessageList and returns a key; each call is matched by WaitEnd with that key, which
 * removes the entry and announces the latest remaining message, or the ready text once the list is
 * empty. Busy visuals switch on synchronously on the UI dispatcher but switch off only at
 * ApplicationIdle. Both the list and IsWait are checked again at that point, so a wait started in
 * between keeps the UI blocked. Start and end are broadcast through slnEvent.
 */
using System.Threading;
using com.JALSAVAN.WPF.AppCore.Controls;
using com.JALSAVAN.WPF.Themes.Language;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.Generic;
using System.Linq;
using com.JALSAVAN.WPF.AppCore.Class;

using System.Windows.Controls.Primitives;
using System;
using static com.JALSAVAN.WPF.AppCore.Class.slnEventManager;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class WaitHelper
    {
        /// <summary>
        /// Open waits in start order. The key is the message's hash code, so two waits with the
        /// same text share a key, and WaitEnd removes the earliest of them.
        /// </summary>
        private static List<KeyValuePair<int, string>> WaitMessageList = new List<KeyValuePair<int, string>>();

        /// <summary>
        /// Set by the first Wait(true) and cleared by Wait(false); while it is set, further
        /// Wait(true) calls return early.
        /// </summary>
        public static bool IsWait { get; set; }

        /// <summary>
        /// 대기속성 혹은 메시지를 바인딩하기 위하여 작성됨
        /// </summary>
        public static FrameworkElement WaitElement { get; set; }

        static ThreadStart dn;

        /// <summary>
        /// 대기 상태의 메시지가 발생한 후에 멈추었을때 처리를 해주지 못하는 문제로 인하여
        /// 아래와 같은 메시지 큐방식으로 처리합니다. (기준 메시지는 컨트롤 혹은 쓰레드로 가능합니다. 
        /// </summary>
        /// <param name="msg">대기환경의 메시지</param>
        /// <returns></returns>
        public static int WaitStart(string msg = null, bool bWaitElement = false)
        {
            if (msg == null)
            {
                msg = Lang.Common_Status_Working;
            }

            WaitMessageList.Add(new KeyValuePair<int,string>(msg.GetHashCode(), msg));
            Wait(true, bWaitElement);

            slnEventManager.slnEvent.RaiseEvent(new slnEventArgs(EventKeys.WaitStart), msg);

            // The caller keeps this value to pass to WaitEnd.
            return msg.GetHashCode();            
        }
        
        public static void WaitEnd(int waitKey, string msg = null, bool bWaitElement = false)
        {
            if (msg == null)
            {
                msg = Lang.Common_Status_Ready;
            }

            // First throws when no open wait has this key, for example when WaitEnd is called
            // twice for one start.
            KeyValuePair<int, string> item = WaitMessageList.Where<KeyValuePair<int, string>>(p => p.Key.Equals(waitKey)).First();

            int iIndex = WaitMessageList.IndexOf(item);
 
            WaitMessageList.Remove(item);
            
            if (WaitMessageList.Count > 0)
            {
                // Announces the latest still-open wait: after starting A then B, ending A leaves
                // B's text.
                msg = WaitMessageList[WaitMessageList.Count - 1].Value;
            }

            slnEvent.RaiseEvent(new slnEventArgs(EventKeys.WaitEnd), msg );

            // 문제는 메시지 팝업의 역순 진행
            if (WaitMessageList.Count < 1)
            {
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.ApplicationIdle, (ThreadStart)(() =>
                {
                    // Checked again at idle time, so a WaitStart that ran before this callback
                    // keeps the UI busy.
                    if (WaitMessageList.Count < 1)
                    {
                        WaitHelper.Wait(false, bWaitElement);
                    }
                }));
            }
        }

        public static void Wait(bool bWait, bool bWaitElement = false)
        {
            if (Application.Current == null)
            {
                return;
            }

            if (bWait)
            {
                if (IsWait == true)
                {
                    return;
                }

                IsWait = true;

                // Invoke at Send priority applies the lock-out before returning, even when called
                // from a worker thread.
                Application.Current.Dispatcher.Invoke(
                    DispatcherPriority.Send,
                    (ThreadStart)(() =>
                        {
                            if( Application.Current.MainWindow != null )
                            {
                                Application.Current.MainWindow.IsHitTestVisible = false;
                            }

                            Mouse.OverrideCursor = Cursors.Wait;

                            if (bWaitElement == true && WaitElement != null && WaitElement.Visibility != Visibility.Visible)
                            {
                                WaitElement.Visibility = Visibility.Visible;
                            }
                        })
                    );


            }
            else
            {
                if (IsWait == false)
                {
                    return;
                }

                IsWait = false;

                Application.Current.Dispatcher.BeginInvoke(
                    DispatcherPriority.ApplicationIdle, 
                    (ThreadStart)(() =>
                        {
                            // A Wait(true) made after the flag was cleared but before this idle
                            // callback wins, and the UI stays locked.
                            if (IsWait == true)
                            {
                                return;
                            }

                            if (Application.Current.MainWindow != null)
                            {
                                Application.Current.MainWindow.IsHitTestVisible = true;
                            }

                            Mouse.OverrideCursor = null;

                            // Hides WaitElement regardless of the bWaitElement argument.
                            if (WaitElement != null && WaitElement.Visibility == Visibility.Visible)
                            {
                                WaitElement.Visibility = Visibility.Collapsed;
                            }
                        }
                        ));
            }
        }

    }
}
