/*
 * Static helpers that run an action away from the UI thread or back on a dispatcher. StartNewTask
 * runs the action as a task and keeps the caller pumping dispatcher messages until it ends.
 * StartNewBW uses a BackgroundWorker, StartNewThreadSTA a dedicated STA thread, and StartNewTimer
 * a repeating timer. The BeginInvoke wrappers take an optional completion callback. Only
 * StartNewTask waits for its work; the rest return at once and hand back the Thread, Timer or
 * DispatcherOperation when the caller must join, stop or observe it. The completion callbacks of
 * StartNewTask and DispatcherBeginInvoke run on the dispatcher rather than on the worker.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// 非同步工作函數
    /// </summary>
    public static class AsyncFactory
    {
        //STA 為單執行緒，客架置於網頁上會造成其他執行緒當掉，所以請使用MTA進行
        /// <summary>
        /// 起始一個工作(Task)非同步
        /// </summary>
        /// <param name="startNew"></param>
        /// <param name="continueWith"></param>
        public static void StartNewTask(Action startNew, Action continueWith = null)
        {
            Task startNewTask;
            try
            {
                // The frame lets PushFrame below run a nested message loop, so the UI keeps
                // responding while this method waits; the loop ends once Continue is set to false.
                DispatcherFrame frame = new DispatcherFrame();
                startNewTask = Task.Factory.StartNew(()=>{
                    try
                    {
                        startNew();
                    }
                    finally
                    {
                        // Set in finally so the nested loop exits whether startNew returns or
                        // throws; without it PushFrame would never return.
                        frame.Continue = false;
                    }
                });
                if (continueWith != null)
                {
                    // The continuation runs after the task ends, faulted or not, and is posted to
                    // the synchronization context captured here rather than run on the worker;
                    // FromCurrentSynchronizationContext throws when the calling thread has no
                    // context, which lands in the catch below.
                    startNewTask.ContinueWith(a =>
                    {
                        continueWith();
                    }, TaskScheduler.FromCurrentSynchronizationContext());
                }
                // Blocks this call, while still processing dispatcher messages, until the task's
                // finally clears the frame.
                Dispatcher.PushFrame(frame);
                //若有工作中發生例外，則列出
                if (startNewTask.IsFaulted)
                {
                    // Checked only after the frame ends, so a fault thrown by startNew is reported
                    // here instead of staying on the task.
                    WindowsHelper.MsgExceptionCatch(startNewTask.Exception);
                }
            }
            catch (Exception ex)
            {
                WindowsHelper.MsgExceptionCatch(ex);
            }
        }

        /// <summary>
        /// 起始一個工作(BackgroundWorker)非同步
        /// </summary>
        /// <param name="doWork"></param>
        /// <param name="workComplated"></param>
        public static void StartNewBW(Action doWork, Action workComplated = null)
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler((a, e) =>
            {
                doWork();
            });
            // RunWorkerCompleted is raised on the synchronization context captured by
            // RunWorkerAsync, so when started from the UI thread workComplated runs there, and it
            // is raised even when doWork throws.
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler((a, e) =>
            {
                if (workComplated != null)
                {
                    workComplated();
                }
            });
            backgroundWorker.RunWorkerAsync();
            backgroundWorker.Dispose();
        }

        /// <summary>
        /// 開啟新的Thread(STA)
        /// </summary>
        /// <param name="action"></param>
        /// <returns></returns>
        public static Thread StartNewThreadSTA(Action action)
        {
            Thread thread = new Thread(new ThreadStart(() =>
            {
                action();
            }));
            // Must be set before Start, because the apartment state cannot change once the thread
            // runs; the thread is a foreground thread, so the process stays alive until action
            // returns.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        /// <summary>
        /// 開啟新的Timer
        /// </summary>
        /// <param name="action"></param>
        /// <param name="timeSpan"></param>
        /// <returns></returns>
        public static System.Timers.Timer StartNewTimer(Action action, TimeSpan timeSpan)
        {
            var myTimer = new System.Timers.Timer();
            // Interval is in milliseconds, e.g. TimeSpan.FromSeconds(2.5) gives 2500, and a zero
            // or negative span makes this setter throw; AutoReset keeps its default, so action
            // repeats each interval on a thread-pool thread until the caller stops the returned
            // timer.
            myTimer.Interval = timeSpan.TotalMilliseconds;
            myTimer.Elapsed += new System.Timers.ElapsedEventHandler((a, e) =>
            {
                action();
            });
            myTimer.Start();
            return myTimer;
        }

        /// <summary>
        /// BeginInvoke，建議傳遞Dispatcher時需上UiLock
        /// 若Dispatcher已經被釋放，則傳出Exception。
        /// DispatcherPriority 需為Loaded以前
        /// 若【DispatcherPriority.ApplicationIdle】則 workComplated 為 null
        /// </summary>
        /// <param name="dispatcherPriority"></param>
        /// <param name="doWork">BeginInvoke 會跳下一行</param>
        /// <param name="workComplated">BeginInvoke 完成後才進行</param>
        /// <returns></returns>
        public static DispatcherOperation DispatcherBeginInvoke(this DispatcherPriority dispatcherPriority, Action doWork, Action workComplated = null)
        {
            // Uses the application object's dispatcher, so a WPF Application must exist; with
            // Application.Current null, reading its Dispatcher throws a NullReferenceException.
            return DispatcherBeginInvoke(Application.Current, dispatcherPriority, doWork, workComplated);
        }

        /// <summary>
        /// 元件 BeginInvoke，建議傳遞Dispatcher時需上UiLock
        /// 若Dispatcher已經被釋放，則傳出Exception。
        /// DispatcherPriority 需為Loaded以前
        /// 若【DispatcherPriority.ApplicationIdle】則 workComplated 為 null
        /// </summary>
        /// <param name="dispatcherPriority"></param>
        /// <param name="doWork">BeginInvoke 會跳下一行</param>
        /// <param name="workComplated">BeginInvoke 完成後才進行</param>
        /// <returns></returns>
        public static DispatcherOperation DispatcherBeginInvoke(this System.Windows.Threading.DispatcherObject dispatcherObject, DispatcherPriority dispatcherPriority, Action doWork, Action workComplated = null)
        {
            // BeginInvoke only queues doWork at the given priority and returns at once; the
            // returned operation can be waited on, aborted or reprioritised.
            DispatcherOperation dispatcherOperation = dispatcherObject.Dispatcher
                                             .BeginInvoke(dispatcherPriority, (ThreadStart)(() =>
                                             {
                                                 doWork();
                                             }));
            if (workComplated != null)
            {
                // Completed fires after doWork has run on the dispatcher thread, so workComplated
                // also runs there, not on the caller's thread.
                dispatcherOperation.Completed += new EventHandler((a, e) =>
                {
                    workComplated();
                });
            }
            return dispatcherOperation;
        }
    }
}
