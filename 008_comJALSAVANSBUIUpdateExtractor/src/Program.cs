/*
 * Stops running instances of a named program, unpacks a zip archive into this program's base
 * directory, deletes the archive and then starts the named program again with arguments. It takes
 * three positional values: the process name, the zip path, and a Base64 GZip string that
 * TextHelper decompresses into a comma-separated argument list. Main runs these steps in that
 * order and returns early if killing the processes or extracting fails, so the program is
 * restarted only after a successful extraction.
 */
using System;
using System.Linq;
using System.Text;

using System.Diagnostics;
using System.Threading;
using System.IO;

using ICSharpCode.SharpZipLib.Zip;

using com.JALSAVAN.SB.UI.UpdateExtractor.Common;

namespace com.JALSAVAN.SB.UI.UpdateExtractor
{
    class Program
    {
        static void Main(string[] args)
        {
            string preAppProcess = null;
            string zippedFilename = null;
            string zippedArgument = null;

            try
            {
                // With fewer than three arguments, fixed fallback values are used for all three.
                if (args.Length >= 3)
                {
                    preAppProcess = args[0];
                    zippedFilename = args[1];
                    zippedArgument = args[2];
                }
                else
                {
                    preAppProcess = "SmartBuilder Updater";
                    zippedFilename = "D:\\200 Works\\300 Development\\2013-02 D001\\300 Dev\\200 Project\\200 Debug\\100 SmartBuilder\\Updater.1.1.13.12262.zip";
                    zippedArgument = "H4sIAAAAAAAEAG2OQQ6CQAxFr8IBcKaFaJAlwaWJCRE3bEapOAoDKQNyfCcQE43uXvua/p/GRQDgnVp+9EXoKKWR6rZryFhnMFxB4KUA+Jbz+YHbO13szCmdh6pAR1mj2CaDrkvi4nPwjl2pLLGgifwvsVdGVcQ+ChAYCkQE/2ZtF0uJ20DgJhLozDqMI4hAZklGPBLvTKUNSfdUXXVNvVwCZE7c69aIqan/5vwWyDU9l/0LkrSXPAoBAAA=";
                }

                if (!ExitPreProcess(preAppProcess))
                    return;

                if (!ExtractZipFile(zippedFilename))
                {
                    // Keeps the printed error on screen.
                    Console.ReadLine();
                    return;
                }

                StartPreProcess(preAppProcess, zippedArgument);

                Console.ReadLine();
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
            }
        }

        static bool ExitPreProcess(string preAppProcess)
        {
            bool _result = true;

            try
            {
                if (preAppProcess != null)
                {
                    // GetProcessesByName expects a name without an extension, so "App.exe" and
                    // "App" match the same processes.
                    string _processName = preAppProcess.Replace(".exe", "");

                    Process[] _processes = Process.GetProcessesByName(_processName);
                    if (_processes.Length > 0)
                    {
                        for (int i = 0; i < _processes.Length; i++)
                        {
                            // Calling WaitForExit after each Kill waits until that process has
                            // ended before extraction writes files; any failure, such as access
                            // denied or a process that already exited, makes the method return
                            // false, and Main then stops.
                            _processes[i].Kill();
                            _processes[i].WaitForExit();
                        }
                    }
                }
            }
            catch
            {
                _result = false;
            }

            return _result;
        }

        static bool ExtractZipFile(string zipFilename)
        {
            bool _result = true;

            try
            {
                if ((zipFilename != null)
                    && (File.Exists(zipFilename)))
                {
                    // The trailing separator makes the prefix check below exact: without it, a
                    // base of C:\App would also accept C:\AppOther\x.
                    string _baseDirectory = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
                    if (!_baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        _baseDirectory += Path.DirectorySeparatorChar;

                    using (ZipFile _zipFile = new ZipFile(zipFilename))
                    {
                        foreach (ZipEntry _entry in _zipFile)
                        {
                            // Entry names use '/' and may contain '..'; GetFullPath resolves them,
                            // and any entry whose target falls outside the base directory is
                            // skipped silently. For example, '../x.dll' from C:\App\ resolves to
                            // C:\x.dll and is ignored.
                            string _targetPath = Path.GetFullPath(Path.Combine(_baseDirectory, _entry.Name.Replace('/', Path.DirectorySeparatorChar)));
                            if (!_targetPath.StartsWith(_baseDirectory, StringComparison.OrdinalIgnoreCase))
                                continue;

                            if (_entry.IsDirectory)
                            {
                                Directory.CreateDirectory(_targetPath);
                                continue;
                            }

                            if (!_entry.IsFile)
                                continue;

                            // Parent directories are created here because an archive need not
                            // contain explicit directory entries.
                            string _targetDirectory = Path.GetDirectoryName(_targetPath);
                            if (!Directory.Exists(_targetDirectory))
                                Directory.CreateDirectory(_targetDirectory);

                            using (Stream _inputStream = _zipFile.GetInputStream(_entry))
                            {
                                // File.Create overwrites an existing file with the same name.
                                using (FileStream _outputStream = File.Create(_targetPath))
                                {
                                    _inputStream.CopyTo(_outputStream);
                                }
                            }
                        }
                    }
                    Thread.Sleep(1000);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine(exception.ToString());
                _result = false;
            }
            finally
            {
                // The archive is deleted whether extraction succeeded or failed, so a second run
                // with the same path finds no file, extracts nothing and returns true.
                if (File.Exists(zipFilename))
                    File.Delete(zipFilename);
            }

            return _result;
        }

        static void StartPreProcess(string preAppProcess, string zippedArgument)
        {
            if (zippedArgument != null)
            {
                // The decompressed text is split on every comma, so no argument can contain a
                // comma; each piece is quoted and prefixed with a space, so 'a,b c' becomes ' "a"
                // "b c"'.
                string _decompressedArgument = TextHelper.DecompressGZip(zippedArgument);
                string[] _arguments = _decompressedArgument.Split(',');

                StringBuilder _argumentBuilder = new StringBuilder();
                for (int i = 0; i < _arguments.Length; i++)
                {
                    _argumentBuilder.Append(" " + QuoteArgument(_arguments[i]));
                }

                string _argumentString = _argumentBuilder.ToString();

                // The executable is looked up in this program's own directory, named after the
                // process name with .exe appended.
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\" + preAppProcess + ".exe", _argumentString);
                Console.WriteLine(AppDomain.CurrentDomain.BaseDirectory + "\\" + preAppProcess + ".exe");
                Console.WriteLine(_argumentString);
            }
            else
            {
                Process.Start(AppDomain.CurrentDomain.BaseDirectory + "\\" + preAppProcess + ".exe");
            }
        }

        /// <summary>
        /// Wraps one argument in double quotes so that the usual Windows command-line parsing gives
        /// it back unchanged; runs of backslashes are counted until the next character decides how
        /// many to emit.
        /// </summary>
        static string QuoteArgument(string argument)
        {
            StringBuilder _builder = new StringBuilder("\"");
            int _backslashes = 0;

            foreach (char _character in argument)
            {
                if (_character == '\\')
                {
                    _backslashes++;
                    continue;
                }

                // Before a quote, n backslashes become 2n+1: 2n give back the n literal ones, and
                // the last escapes the quote, so a\"b becomes "a\\\"b".
                if (_character == '"')
                    _builder.Append('\\', _backslashes * 2 + 1);
                else
                    _builder.Append('\\', _backslashes);

                _backslashes = 0;
                _builder.Append(_character);
            }

            // Trailing backslashes are doubled so they do not escape the closing quote, so C:\dir\
            // becomes "C:\dir\\".
            _builder.Append('\\', _backslashes * 2);
            _builder.Append('"');

            return _builder.ToString();
        }
    }
}
