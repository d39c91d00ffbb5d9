/*
 * Holds one application-wide splash window that callers assign through Splash and then show or
 * close; both calls do nothing while no window is assigned.
 */
using System;
using System.Windows;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    /// <summary>
    /// 开始界面管理
    /// </summary>
    public static class Splasher
    {
        private static Window mSplash;

        public static Window Splash
        {
            get { return mSplash; }
            set { mSplash = value; }
        }

        public static void ShowSplash()
        {
            if (mSplash != null)
                mSplash.Show();
        }

        public static void CloseSplash()
        {
            if (mSplash != null)
            {
                mSplash.Close();
                // After closing, the window is also disposed if it implements IDisposable; the
                // field keeps its reference.
                if (mSplash is IDisposable)
                    (mSplash as IDisposable).Dispose();
            }
        }
    }
}
