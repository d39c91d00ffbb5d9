/*
 * Checks the image store that client and server share. Uploads go through ComHelper to the
 * in-process server, which keeps them under the fixture's DataFolder in Image/Common/Icon.
 * BackAppManager.LoadImage then copies them into ImageHelper.LocalPath. Uploads and syncs finish
 * in the background, so each check polls with ServerFixture.WaitFor. TempFile writes every source
 * file into a fresh folder under the run's data home.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using com.JALSAVAN.Framework.Net;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Image;
using Xunit;

namespace com.JALSAVAN.SB.Tests.Server
{
    [Collection("BackAppManager")]
    public class ImageTests
    {
        private readonly ServerFixture fixture;

        /// <summary>
        /// The collection passes in its single ServerFixture, shared by every class in the
        /// collection.
        /// </summary>
        public ImageTests(ServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Each call gets its own GUID folder, so one file name can be written twice with different
        /// contents.
        /// </summary>
        private static string TempFile(string name, string content)
        {
            string path = Path.Combine(TestSetup.DataHome, Guid.NewGuid().ToString("N"), name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>
        /// This is where the server stores Common/Icon images.
        /// </summary>
        private string ServerFile(string name) => Path.Combine(fixture.DataFolder, "Image", "Common", "Icon", name);

        [Fact]
        public void CodeTableGivesTheImageCategoryFolders()
        {
            // ImageHelper.Init (at InitAfterLogin) makes one folder per IMAGE_CATEGORY code (005 CodeManager).
            Assert.True(Directory.Exists(ImageHelper.LocalPath + "Common\\Icon\\"));
            Assert.True(Directory.Exists(ImageHelper.LocalPath + "Common\\Background\\"));
        }

        [Fact]
        public void SynchronizerDownloadsNewAndChangedImages()
        {
            string name = Guid.NewGuid().ToString("N") + ".png";
            string local = ImageHelper.LocalPath + "Common\\Icon\\" + name;
            // The query names the image type, theme and category the server files it under.
            string upload = ComHelper.PathImageUpload + "?type=Common&theme=User&category=Icon";
            // Another client uploads; this one syncs.
            ComHelper.UploadFile(upload, TempFile(name, "first"));
            Assert.True(ServerFixture.WaitFor(() => File.Exists(ServerFile(name))));
            BackAppManager.GetInstance().LoadImage("Common");
            Assert.True(ServerFixture.WaitFor(() => File.Exists(local) && File.ReadAllText(local) == "first"));

            // Waits just over a second, so the second upload is written at a later second than the
            // first.
            System.Threading.Thread.Sleep(1100);
            ComHelper.UploadFile(upload, TempFile(name, "second"));
            Assert.True(ServerFixture.WaitFor(() => File.Exists(ServerFile(name)) && File.ReadAllText(ServerFile(name)) == "second"));
            BackAppManager.GetInstance().LoadImage("Common");
            // The second sync must replace the local copy with the changed contents.
            Assert.True(ServerFixture.WaitFor(() => File.Exists(local) && File.ReadAllText(local) == "second"));

            // A download is complete when it returns, and a failed one reaches the caller.
            string copy = TempFile(name, "");
            // Overwrites the empty file in copy; the next line reads it straight away without
            // waiting.
            WebHelper.Download(ComHelper.ServerEngine + ComHelper.PathImage + "/Common/Icon/" + name, copy);
            Assert.Equal("second", File.ReadAllText(copy));
            // A missing server file surfaces as a WebException instead of leaving an empty file.
            Assert.Throws<WebException>(() => WebHelper.Download(ComHelper.ServerEngine + ComHelper.PathImage + "/Common/Icon/missing-" + name, copy));
        }

        [Fact]
        public void ImageHelperUploadsAndDeletes()
        {
            string name = Guid.NewGuid().ToString("N") + ".png";
            ImageHelper.SaveImage("Common", "Icon", TempFile(name, "image"));
            Assert.True(ServerFixture.WaitFor(() => File.Exists(ServerFile(name))));

            // Path.GetFileName of the "\\"-joined local path is the whole path on this machine, so
            // the file name itself is passed.
            ImageHelper.DeleteImage("Common", "Icon", name);
            // Checked without WaitFor, so the server file is gone by the time DeleteImage returns.
            Assert.False(File.Exists(ServerFile(name)));
            // Removes the image's row from ImageHelper's local table as well.
            Assert.DoesNotContain(ImageHelper.DB.Tables[0].AsEnumerable(), row => row["Filename"].ToString() == name);
        }
    }
}
