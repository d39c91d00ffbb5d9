/*
 * Turns an exception into one string: its message, then its source and stack trace, each after a
 * line break.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using com.JALSAVAN.WPF.Themes;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class AppMethods
    {
        public static string GetExceptionMessage(Exception ex)
        {
            // Null input yields null, not an empty string, and any null part is skipped.
            if (ex == null)
                return null;

            string sMessage = "";

            if (ex.Message != null)
                sMessage += ex.Message;
            if (ex.Source != null)
                sMessage += " \n" + ex.Source;
            if (ex.StackTrace != null)
                sMessage += " \n" + ex.StackTrace.ToString();

            return sMessage;
        }
    }
}
