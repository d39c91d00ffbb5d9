/*
 * Covers product helpers against the shared server. The first test checks the licence with no key.
 * The second detects an update from a Version.xml placed in the server's Update folder. The third
 * moves config items and an image through a BuilderPack file to a second in-process server. While
 * it runs, ComHelper.Port points at that second server, so DBHelper and ComHelper calls in that
 * block reach it. The finally block restores the fixture's port before stopping the second server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using com.JALSAVAN.SB.Biz.BuilderPack;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.SB.Biz.Image;
using com.JALSAVAN.SB.Biz.Product;
using com.JALSAVAN.SB.Common;
using Xunit;
using static com.JALSAVAN.SB.Common.CodeLib;
using Version = System.Version;

namespace com.JALSAVAN.SB.Tests.Server
{
    [Collection("BackAppManager")]
    public class ProductTests
    {
        private readonly ServerFixture fixture;

        public ProductTests(ServerFixture fixture) { this.fixture = fixture; }

        [Fact]
        public void LicenceCheckFindsNoKey()
        {
            // A null key gives the failed status with the product-key error.
            LicenseData licence = LicenseHelper.CheckProductKey(null);
            Assert.Equal(LicenseData.LICENSE_STATUS.Fail, licence.LicenseStatus);
            Assert.Equal(LicenseData.LICENSE_ERROR.ProductkeyProblem, licence.LicenseError);
        }

        [Fact]
        public void UpdateCheckComparesTheServedVersionWithTheProduct()
        {
            string file = Path.Combine(fixture.DataFolder, "Update", "Version.xml");
            // With no Version.xml served yet, there is no remote version and no update.
            Assert.False(UpdateHelper.CheckVersion());
            Assert.Null(UpdateHelper.GetRemoteUpdateVersion());
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            try
            {
                var product = Version.Parse(ProductInfo.ProductVersion);
                foreach (var (version, newer) in new[] { (product, false), (new Version(product.Major + 1, 0, 0, 0), true) })
                {
                    // The served version attribute must come back unchanged from
                    // GetRemoteUpdateVersion.
                    File.WriteAllText(file, "<Versions><version name=\"BizualBuilder\" version=\"" + version + "\" filename=\"update.zip\"/></Versions>");
                    Assert.Equal(version.ToString(), UpdateHelper.GetRemoteUpdateVersion());
                    Assert.Equal(newer, UpdateHelper.CheckVersion());
                }
            }
            finally
            {
                // Deleted even when an assertion fails, so later tests again see no served
                // version.
                File.Delete(file);
            }
        }

        /// <summary>
        /// BuilderPack joins its temp, pack and image paths with "\\"; only on Windows do they name
        /// folders (elsewhere the files land beside the temp folder and the zip stays empty).
        /// </summary>
        public sealed class WindowsFactAttribute : FactAttribute
        {
            /// <summary>
            /// Setting Skip makes xUnit report the test as skipped on other systems.
            /// </summary>
            public WindowsFactAttribute() { if (!OperatingSystem.IsWindows()) Skip = "BuilderPack paths are Windows paths."; }
        }

        [WindowsFact]
        public void BuilderPackCarriesChosenItemsAndImagesToAnotherServer()
        {
            var adapter = new Adapter { Name = "packed" };
            adapter.Properties.Set("AdapterType", "DBMS");
            var dataset = new Dataset { Name = "packed" };
            dataset.Properties.Set("AdapterID", adapter.ID);
            Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Adapter, adapter).ReturnCode);
            Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Dataset, dataset).ReturnCode);
            string name = Guid.NewGuid().ToString("N") + ".png";
            // The image is written straight into the local folder, so only the pack carries it to
            // the other server.
            File.WriteAllText(ImageHelper.LocalPath + "Common\\Icon\\" + name, "packed image");

            string pack = Path.Combine(TestSetup.DataHome, Guid.NewGuid().ToString("N") + ".bpk");
            using (var export = new BuilderPackHelper())
            {
                export.AddConfig(CONFIG_TYPE.Adapter, new List<ConfigItem> { new ConfigItem(adapter.ID, adapter.Name, null, null) }, true);
                export.AddConfig(CONFIG_TYPE.Dataset, new List<ConfigItem> { new ConfigItem(dataset.ID, dataset.Name, null, null) }, true);
                export.AddImage(new List<ImageListItem> { new ImageListItem { Type = "Common", Theme = "User", Category = "Icon", Filename = name } }, true);
                // Export runs inside the using block, before the helper is disposed.
                Assert.True(export.Export(pack).ReturnCode);
            }

            var other = new SBServer.Server();
            int otherPort = ServerFixture.FreePort();
            // The second server gets a free port and its own data folder, so its store starts
            // apart from the fixture's.
            other.Start(otherPort, Path.Combine(TestSetup.DataHome, "other-server"));
            try
            {
                // Every DBHelper and ComHelper call from here to the finally block goes to the
                // second server.
                ComHelper.Port = otherPort;
                using (var import = new BuilderPackHelper())
                {
                    Assert.True(import.Import(pack).ReturnCode);
                    // Import reads the pack first, and ImportExecute then applies it.
                    Assert.True(import.ImportExecute().ReturnCode);
                }
                // Read back from the second server to prove the dataset arrived with its name.
                Assert.Equal("packed", ((Dataset)DBHelper.GetServerConfigItem(CONFIG_TYPE.Dataset, dataset.ID)).Name);
                Assert.NotNull(DBHelper.GetServerConfigItem(CONFIG_TYPE.Adapter, adapter.ID));
                // The image list for "Common" must name the Icon category, polled because the
                // transfer can finish later.
                Assert.True(ServerFixture.WaitFor(() => ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.IMAGE, null, ComHelper.REQUEST_METHOD.LIST, "Common", "0").ReturnValue.Contains("<Category>Icon</Category>")));
            }
            finally
            {
                // The port is restored before Stop, so the tests that follow reach the fixture's
                // server again.
                ComHelper.Port = fixture.Port;
                other.Stop();
            }
        }
    }
}
