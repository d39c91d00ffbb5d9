/*
 * Tests the UpdateExtractor as a separate process. Each test copies the extractor's assembly, its
 * runtime config and SharpZipLib into a fresh temporary folder, builds an update archive there and
 * runs the extractor with dotnet, passing the folder's dll, a program name, the archive path and a
 * gzip-packed argument text. The first test covers ending the named program, extracting the
 * archive and starting the program again; the second covers reporting a failed extraction on
 * standard output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using ICSharpCode.SharpZipLib.Zip;
using com.JALSAVAN.SB.UI.UpdateExtractor.Common;
using Xunit;

namespace com.JALSAVAN.SB.Tests.UpdateExtractor
{
    /// <summary>
    /// Runs the UpdateExtractor program from a folder of its own, as the Updater hands over to it.
    /// </summary>
    public class UpdateExtractorTests
    {
        [Fact]
        public void EndsTheProcessExtractsInsideItsFolderAndRestartsWithTheUnpackedArguments()
        {
            // A new GUID-named folder per run keeps parallel or repeated runs from sharing files.
            string dir = Path.Combine(Path.GetTempPath(), "ux_" + Guid.NewGuid().ToString("N"));
            // A unique program name makes sure the process the extractor ends is the one started
            // here.
            string appName = "uxapp" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Directory.CreateDirectory(dir);
            foreach (string file in new[] { "com.JALSAVAN.SB.UI.UpdateExtractor.dll", "com.JALSAVAN.SB.UI.UpdateExtractor.runtimeconfig.json", "ICSharpCode.SharpZipLib.dll" })
                File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(dir, file));

            // The running program to end: a copy of sleep under the program's name.
            File.Copy("/bin/sleep", Path.Combine(dir, appName));
            // The copied file must be executable by the user, or Process.Start fails.
            File.SetUnixFileMode(Path.Combine(dir, appName), UnixFileMode.UserRead | UnixFileMode.UserExecute);
            Process running = Process.Start(Path.Combine(dir, appName), "120");

            // The program started again: the extractor joins its folder and "\<name>.exe" (a Windows path).
            string restarted = Path.Combine(dir, "\\" + appName + ".exe");
            File.WriteAllText(restarted, "#!/bin/sh\nprintf '%s\\n' \"$@\" > \"$(dirname \"$0\")/restarted.txt\"\n");
            File.SetUnixFileMode(restarted, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);

            string zipPath = Path.Combine(dir, "update.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
            {
                // The second entry's path climbs out of the folder; the test later checks it was
                // not written into the temp folder.
                foreach (string[] entry in new[] { new[] { "sub/new.txt", "new" }, new[] { "../outside.txt", "evil" } })
                {
                    zip.PutNextEntry(new ZipEntry(entry[0]));
                    byte[] bytes = Encoding.UTF8.GetBytes(entry[1]);
                    zip.Write(bytes, 0, bytes.Length);
                }
            }

            // The three comma-separated values packed here must come back as three separate
            // arguments to the restarted program.
            string packed = TextHelper.CompressGZip("BizualBuilder Viewer,1.0.0.0,http://127.0.0.1/Version.xml");
            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            foreach (string arg in new[] { Path.Combine(dir, "com.JALSAVAN.SB.UI.UpdateExtractor.dll"), appName, zipPath, packed })
                start.ArgumentList.Add(arg);
            using (Process extractor = Process.Start(start))
            {
                // Closing standard input makes any read of it by the extractor end at once instead
                // of waiting.
                extractor.StandardInput.Close();
                Assert.True(extractor.WaitForExit(60000));
            }

            // The sleep was started for 120 seconds, so an exit within 5 seconds shows the
            // extractor ended it.
            Assert.True(running.WaitForExit(5000));
            Assert.Equal("new", File.ReadAllText(Path.Combine(dir, "sub", "new.txt")));
            Assert.False(File.Exists(Path.Combine(Path.GetTempPath(), "outside.txt")));
            // The archive is expected to be deleted once it has been extracted.
            Assert.False(File.Exists(zipPath));
            string restartedArgs = Path.Combine(dir, "restarted.txt");
            // The restart is not awaited by the extractor, so this polls for up to 50 × 100 ms = 5
            // seconds for its output file.
            for (int i = 0; i < 50 && !File.Exists(restartedArgs); i++)
                Thread.Sleep(100);
            // The file can exist before the script has finished writing it; the extra pause lets
            // the write complete.
            Thread.Sleep(200);
            Assert.Equal(new[] { "BizualBuilder Viewer", "1.0.0.0", "http://127.0.0.1/Version.xml" }, File.ReadAllLines(restartedArgs));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void AFailedExtractionIsPrinted()
        {
            string dir = Path.Combine(Path.GetTempPath(), "ux_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            foreach (string file in new[] { "com.JALSAVAN.SB.UI.UpdateExtractor.dll", "com.JALSAVAN.SB.UI.UpdateExtractor.runtimeconfig.json", "ICSharpCode.SharpZipLib.dll" })
                File.Copy(Path.Combine(AppContext.BaseDirectory, file), Path.Combine(dir, file));
            // A folder stands where the archive's file goes, so the file cannot be written.
            Directory.CreateDirectory(Path.Combine(dir, "new.txt"));
            string zipPath = Path.Combine(dir, "update.zip");
            using (ZipOutputStream zip = new ZipOutputStream(File.Create(zipPath)))
                zip.PutNextEntry(new ZipEntry("new.txt"));

            ProcessStartInfo start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            // A name that no running process has, so there is nothing to end.
            foreach (string arg in new[] { Path.Combine(dir, "com.JALSAVAN.SB.UI.UpdateExtractor.dll"), "uxnone" + Guid.NewGuid().ToString("N"), zipPath, TextHelper.CompressGZip("a") })
                start.ArgumentList.Add(arg);
            using (Process extractor = Process.Start(start))
            {
                extractor.StandardInput.Close();
                // Reading all output before WaitForExit keeps the extractor from blocking on a
                // full output pipe.
                Assert.Contains(Path.Combine(dir, "new.txt"), extractor.StandardOutput.ReadToEnd());
                Assert.True(extractor.WaitForExit(60000));
            }
            Directory.Delete(dir, true);
        }
    }
}
