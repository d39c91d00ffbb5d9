/*
 * Runs one command line in a hidden command-interpreter process by writing it to the process's
 * redirected standard input and then writing exit. Exceptions are passed to
 * WindowsHelper.MsgExceptionCatch instead of propagating to the caller.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace com.JALSAVAN.WPF.AppCore.Class
{
    public static class ProcessHelper
    {
        public static void ExcuteCommand(string cmd)
        {
            Process p = new Process();
            StreamReader stmOutTmp = null;
            StreamWriter stmInPut = null;
            try 
            {
                ProcessStartInfo psi = new ProcessStartInfo();

                psi.FileName = "cmd";
                psi.WindowStyle = ProcessWindowStyle.Hidden;
                psi.CreateNoWindow = true;
                psi.RedirectStandardInput = true;
                psi.RedirectStandardOutput = true;
                psi.UseShellExecute = false;

                p.StartInfo = psi;
                p.Start();

                stmOutTmp = p.StandardOutput;
                stmInPut = p.StandardInput;

                stmInPut.WriteLine(cmd);
                // The caller is blocked for a fixed two seconds before exit is sent. The command's
                // output is never read here.
                Thread.Sleep(2000);
                stmInPut.WriteLine("exit");

            }
            catch (Exception ex) 
            {
                WindowsHelper.MsgExceptionCatch(ex);
            }
            finally
            {
                // The streams are closed before the Process object. Process.Close releases the
                // object's resources but does not end the child process.
                if (stmInPut != null) stmInPut.Close();
                if (stmOutTmp != null) stmOutTmp.Close();
                if (p != null) p.Close(); 
            }
        }
    }
}
