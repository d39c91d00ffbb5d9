#region Comment

// ----------------------------------------------------------------
//
// File name : WorkerBase.cs
// Purpose   : periodic worker threads (ThreadMethod, then wait Interval, repeated)
//
// ----------------------------------------------------------------

#endregion Comment

using System;
using System.Threading;
using com.JALSAVAN.Framework.Logging;

namespace com.JALSAVAN.Framework.Worker
{
    /// <summary>
    /// Runs ThreadMethod on its own thread, then waits Interval, until Stop is called.
    /// The thread is a background thread, so it never keeps the process alive.
    /// </summary>
    public abstract class WorkerBase
    {
        #region " Member Variables "

        // Wait between two runs of ThreadMethod, in milliseconds (Interval in seconds).
        protected int threadInterval = 1000;

        // The running thread; null when stopped. A thread that is no longer this one ends itself.
        private Thread workerThread = null;

        private readonly object syncObject = new object();

        #endregion " Member Variables "

        #region " Public Properties "

        /// <summary>
        /// Wait between two runs, in seconds.
        /// </summary>
        public int Interval
        {
            get { return threadInterval / 1000; }
            set { threadInterval = value * 1000; }
        }

        #endregion " Public Properties "

        #region " Public Methods "

        /// <summary>
        /// Starts the loop; does nothing when it is already running.
        /// </summary>
        public void Start()
        {
            lock (syncObject)
            {
                if (workerThread != null)
                {
                    return;
                }
                workerThread = new Thread(new ParameterizedThreadStart(Run));
                workerThread.IsBackground = true;
                workerThread.Name = this.GetType().Name;
                workerThread.Start(workerThread);
            }
        }

        /// <summary>
        /// Ends the loop: a waiting thread wakes at once, a running ThreadMethod is finished first.
        /// </summary>
        public void Stop()
        {
            lock (syncObject)
            {
                workerThread = null;
                Monitor.PulseAll(syncObject);
            }
        }

        #endregion " Public Methods "

        #region " Private Methods "

        private void Run(object thread)
        {
            while (true)
            {
                lock (syncObject)
                {
                    if (workerThread != thread) return;
                }

                try
                {
                    this.ThreadMethod();
                }
                catch (Exception e)
                {
                    // An error ends only this run, the loop goes on.
                    LogManager.WriteException(e);
                }

                lock (syncObject)
                {
                    if (workerThread != thread) return;
                    Monitor.Wait(syncObject, Math.Max(threadInterval, 0));
                }
            }
        }

        #endregion " Private Methods "

        #region " Override "

        /// <summary>
        /// The work of one run.
        /// </summary>
        protected virtual void ThreadMethod()
        {
        }

        #endregion " Override "
    }

    /// <summary>
    /// Worker for a single (static) instance such as a manager or synchronizer.
    /// </summary>
    public class BackgroundStaticWorker : WorkerBase
    {
    }

    /// <summary>
    /// Worker of which many instances run side by side.
    /// </summary>
    public class BackgroundMultiWorker : WorkerBase
    {
    }

    /// <summary>
    /// Worker of which many instances run side by side for screen elements. Its thread is a
    /// background thread too, so an open element never keeps the process alive.
    /// </summary>
    public class ForegroundMultiWorker : WorkerBase
    {
    }
}
