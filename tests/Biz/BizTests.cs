/*
 * Tests how BackAppManager loads settings and writes the log, and how a config item reads back its
 * own XML. Init writes AppSettingsM.xml and AppSettingsV.xml into the product's app-data folder
 * and fills the preferences. LoadSettingManager then reads the file that the current OperatorMode
 * picks. Values saved in one mode therefore stay out of the other. The logging test sets up viewer
 * settings before it checks the ERROR level, so each test calls Init and picks a mode itself.
 */
using System;
using System.IO;
using System.Threading;
using com.JALSAVAN.Framework.Logging;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Common;
using Xunit;

namespace com.JALSAVAN.SB.Tests.Biz
{
    /// <summary>
    /// xUnit runs the classes of one collection one after another, so these tests never run
    /// alongside the server tests that use the same BackAppManager singleton and settings files.
    /// </summary>
    [Collection("BackAppManager")]
    public class SettingsAndLogTests
    {
        [Fact]
        public void InitCreatesBothSettingFilesAndTheOperatorModePicksOne()
        {
            BackAppManager manager = BackAppManager.GetInstance();
            manager.Init();
            string dataPath = ProductInfo.ProductAppDataPath;
            Assert.True(File.Exists(dataPath + "\\AppSettingsM.xml"));
            Assert.True(File.Exists(dataPath + "\\AppSettingsV.xml"));
            // The preferences are filled by Init alone, before any operator mode is chosen.
            Assert.Equal("/SBServerEngine/Command", manager.PreferenceManager.GetValue("ServerEnginePath.Command"));

            manager.OperatorMode = CodeLib.OPERATOR_MODE.MANAGER;
            manager.LoadSettingManager();
            Assert.Equal(dataPath + "\\AppSettingsM.xml", manager.SettingManager.SettingFile);
            Assert.Equal("18192", manager.SettingManager.GetValue("Connection.Port"));
            // The ampersand and angle brackets test escaping when the file is written. The second
            // Save checks that saving unchanged settings again still leaves a file that reads back
            // below.
            manager.SettingManager.SetValue("Connection.Host", "R&D <host>");
            manager.SettingManager.Save();
            manager.SettingManager.Save();

            manager.OperatorMode = CodeLib.OPERATOR_MODE.VIEWER;
            manager.LoadSettingManager();
            // The viewer file is separate, so the host set in manager mode is not in it; the test
            // expects an empty string for it.
            Assert.Equal("", manager.SettingManager.GetValue("Connection.Host"));

            manager.OperatorMode = CodeLib.OPERATOR_MODE.MANAGER;
            manager.LoadSettingManager();
            // Reloading the manager file gives back the text with & and < unchanged.
            Assert.Equal("R&D <host>", manager.SettingManager.GetValue("Connection.Host"));
        }

        [Fact]
        public void LogWritesEntriesAtOrAboveItsLevel()
        {
            BackAppManager manager = BackAppManager.GetInstance();
            manager.Init();
            manager.OperatorMode = CodeLib.OPERATOR_MODE.VIEWER;
            manager.LoadSettingManager();
            // The viewer settings loaded above are expected to set the ERROR level.
            Assert.Equal(LogManager.LOG_LEVEL.ERROR, LogManager.LogLevel);

            // A fresh marker keeps entries written by earlier runs into the same day's file from
            // matching.
            string marker = Guid.NewGuid().ToString("N");
            LogManager.WriteError("error " + marker);
            LogManager.WriteDebug("debug " + marker);
            string logFile = LogManager.LogPath + "\\" + "Log" + DateTime.Now.ToString("yyyyMMdd") + ".log";
            string text = "";
            // The entry is not assumed to be in the file when WriteError returns. The test reads
            // the file up to 150 times, 100 ms apart, which is about 15 seconds.
            for (int i = 0; i < 150 && !text.Contains("error " + marker); i++)
            {
                Thread.Sleep(100);
                text = File.Exists(logFile) ? File.ReadAllText(logFile) : "";
            }
            Assert.Contains("error " + marker, text);
            // DEBUG is below ERROR, so that entry must not appear in the file.
            Assert.DoesNotContain("debug " + marker, text);

            // The CONSOLE level writes every message to the console instead.
            TextWriter console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // The finally block restores both the console and the ERROR level, even if writing
            // throws, so later tests see the usual setup.
            LogManager.LogLevel = LogManager.LOG_LEVEL.CONSOLE;
            try { LogManager.WriteDebug("console " + marker); }
            finally { Console.SetOut(console); LogManager.LogLevel = LogManager.LOG_LEVEL.ERROR; }
            Assert.Contains("console " + marker, output.ToString());
        }
    }

    public class MessageTests
    {
        [Fact]
        public void ConfigItemTextReadsBackAsWritten()
        {
            // The name and description hold XML special characters, and the URL holds & in its
            // query.
            Adapter adapter = new Adapter { ID = "A1", Name = "R&D <1>", Description = "a & b" };
            adapter.Properties.Set("URL", "http://h/?a=1&b=2");
            string xml = adapter.Save();
            // Two rounds check that loading and saving again gives the same values, so the text is
            // not escaped or unescaped twice.
            for (int i = 0; i < 2; i++)
            {
                Adapter loaded = new Adapter();
                loaded.Load(xml);
                Assert.Equal("R&D <1>", loaded.Name);
                Assert.Equal("a & b", loaded.Description);
                Assert.Equal("http://h/?a=1&b=2", loaded.Properties.Get("URL"));
                xml = loaded.Save();
            }
        }
    }
}
