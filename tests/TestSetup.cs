using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace com.JALSAVAN.SB.Tests
{
    /// <summary>
    /// Runs before any test: the programs' data folder goes to a folder of this run, and the preference
    /// file is put where the programs look for it. The code joins paths with "\" (Windows paths), so on
    /// this machine that file is named "\AppPreference.xml" inside the program folder.
    /// </summary>
    internal static class TestSetup
    {
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "sbtests_" + Guid.NewGuid().ToString("N"));

        [ModuleInitializer]
        internal static void Init()
        {
            Directory.CreateDirectory(DataHome);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            File.Copy(Path.Combine(baseDir, "AppPreference.xml"), baseDir + "\\AppPreference.xml", true);
        }
    }
}
