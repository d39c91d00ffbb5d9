/*
 * Tests the client against a running server held by the injected ServerFixture, which can stop and
 * restart it on its port and data folder. They cover several paths. ComHelper's connection checker
 * and its ConnectionChange event are tested, and so is the admin login. DBHelper's local cache, a
 * DataSet with one table per CONFIG_TYPE, is checked after it is filled. Items are created,
 * updated and deleted through both server and cache. Tag deletes and renames, per-user switch
 * views, and the synchronizer that brings changes made straight on the server into the cache are
 * tested too. ServerFixture.WaitFor gives false when its condition does not hold in time.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Biz.Config;
using com.JALSAVAN.SB.Biz.ConfigDB;
using com.JALSAVAN.SB.Common;
using Xunit;
using static com.JALSAVAN.SB.Common.CodeLib;

namespace com.JALSAVAN.SB.Tests.Server
{
    [Collection("BackAppManager")]
    public class ConfigTests
    {
        private readonly ServerFixture fixture;

        public ConfigTests(ServerFixture fixture) { this.fixture = fixture; }

        /// <summary>
        /// Looks in the cache table named after the enum member and reports whether any row's ID
        /// column equals the id.
        /// </summary>
        private static bool CacheHas(CONFIG_TYPE type, string id) =>
            DBHelper.DB.Tables[type.ToString()].AsEnumerable().Any(row => row.Field<string>("ID") == id);

        [Fact]
        public void CheckerNoticesTheServerGoingAwayAndComingBack()
        {
            var changes = new List<bool>();
            // The list is locked both where the event adds to it and where the test reads it. The
            // event is not assumed to arrive on the test's thread.
            ComHelper.ConnectionChangeEventHandler handler = (connected, time) => { lock (changes) changes.Add(connected); };
            ComHelper.GetInstance().ConnectionChange += handler;
            try
            {
                fixture.Server.Stop();
                Assert.True(ServerFixture.WaitFor(() => !ComHelper.IsConnected));
                // While the server is down, a config LIST request is expected to come back with
                // ReturnCode false.
                Assert.False(ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.CONFIG, "User", ComHelper.REQUEST_METHOD.LIST).ReturnCode);

                fixture.Server.Start(fixture.Port, fixture.DataFolder);
                Assert.True(ServerFixture.WaitFor(() => ComHelper.IsConnected));
                // Exactly one false, then one true: one event for going away and one for coming
                // back.
                lock (changes) Assert.Equal(new[] { false, true }, changes);
            }
            finally
            {
                ComHelper.GetInstance().ConnectionChange -= handler;
                // Restarting in finally means later tests find the server running, even when an
                // assertion above failed.
                fixture.Server.Start(fixture.Port, fixture.DataFolder);
            }
        }

        [Fact]
        public void LoginIsCheckedAgainstTheStoredUsers()
        {
            // The requests of 007 LoginManager: lowest client version, then the login itself.
            var login = new Login("machine", "host", "127.0.0.1", "admin", SecurityManager.GetSHA256Hash("admin"));
            // System.Version compares part by part, so 1.10.0 counts as newer than 1.9.0, which a
            // string comparison would get wrong.
            Assert.True(System.Version.Parse(ProductInfo.ProductVersion) >= System.Version.Parse(ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.PRODUCT, ComHelper.REQUEST_TYPE_PRODUCT.NeedClientVersion.ToString(), ComHelper.REQUEST_METHOD.GET, null, login.Save(), false).ReturnValue));
            // The reply carries the logged-in user as XML; the stored admin is expected to have ID
            // "10".
            ReturnData reply = ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.LOGIN, "Login", null, null, login.Save());
            var user = new User();
            user.Load(reply.ReturnValue);
            Assert.Equal("10", user.ID);
            // UserRole is stored as text and parsed into the enum by name.
            Assert.Equal(USER_ROLE.ADMIN, (USER_ROLE)System.Enum.Parse(typeof(USER_ROLE), user.Properties.Get("UserRole").ToString()));
        }

        [Fact]
        public void InitAfterLoginFillsTheCacheFromTheServer()
        {
            // The test logs in to nothing itself; it relies on the cache already holding the
            // server's users and the INTERNAL adapter when it runs.
            Assert.True(CacheHas(CONFIG_TYPE.User, "10"));
            Assert.True(CacheHas(CONFIG_TYPE.Adapter, "INTERNAL"));
            Assert.Equal("INTERNAL", ((Adapter)DBHelper.GetItem(CONFIG_TYPE.Adapter, "INTERNAL")).Properties.Get("DBMSType"));
        }

        /// <summary>
        /// One case per config type. The items set no ID, so each case uses the ID the item has
        /// after construction.
        /// </summary>
        public static IEnumerable<object[]> Items()
        {
            var view = new View { Name = "v" };
            view.Elements.Set("e1", "<Element />");
            yield return new object[] { CONFIG_TYPE.View, view };
            yield return new object[] { CONFIG_TYPE.ViewMap, new ViewMap { View = "v1", User = "10" } };
            yield return new object[] { CONFIG_TYPE.Tag, new Tag { ConfigType = "View", Name = "n", Value = "v1" } };
        }

        [Theory]
        [MemberData(nameof(Items))]
        public void DBHelperCreatesUpdatesAndDeletesOnTheServer(CONFIG_TYPE type, IConfigItem item)
        {
            Assert.True(DBHelper.CreateItem(type, item).ReturnCode);
            Assert.True(CacheHas(type, item.ID));
            Assert.Equal(item.Save(), DBHelper.GetServerConfigItem(type, item.ID).Save());
            // Only a View is compared with the cached copy's XML; the other types are checked only
            // by their ID being in the cache. With ?., a missing item compares as null and fails.
            if (item is View) Assert.Equal(item.Save(), DBHelper.GetItem(type, item.ID)?.Save());

            // A ViewMap has its View changed and the others their Name, all set by reflection. The
            // server's XML should then hold ">changed<" as element text.
            item.GetType().GetProperty(type == CONFIG_TYPE.ViewMap ? "View" : "Name").SetValue(item, "changed");
            Assert.True(DBHelper.UpdateItem(type, item).ReturnCode);
            Assert.Contains(">changed<", DBHelper.GetServerConfigItem(type, item.ID).Save());
            if (item is View) Assert.Equal(item.Save(), DBHelper.GetItem(type, item.ID)?.Save());

            // A delete must clear both the cache row and the server's copy, which then reads as
            // null.
            Assert.True(DBHelper.DeleteItem(type, item.ID, item).ReturnCode);
            Assert.False(CacheHas(type, item.ID));
            Assert.Null(DBHelper.GetServerConfigItem(type, item.ID));
        }

        private static IEnumerable<TagList> ServerTags() => DBHelper.GetServerConfigList(CONFIG_TYPE.Tag).Items.Values.Cast<TagList>();

        [Fact]
        public void TagDeleteRemovesTheTagItNames()
        {
            // A fresh name keeps tags from other tests or runs out of the comparison.
            string name = System.Guid.NewGuid().ToString("N");
            foreach (string view in new[] { "v1", "v2" })
                Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Tag, new Tag { ConfigType = "View", Name = name, Value = view }).ReturnCode);

            // 007 ConfigDBManager.DeleteTag: a new Tag (its own ID) naming ConfigType, Name and Value.
            Assert.True(DBHelper.DeleteServerConfigItem(CONFIG_TYPE.Tag, "v1", new Tag { ConfigType = "View", Name = name, Value = "v1" }).ReturnCode);
            // The Tag sent has a new ID of its own, so the test expects the server to find the tag
            // by ConfigType, Name and Value, leaving only v2.
            Assert.Equal(new[] { "v2" }, ServerTags().Where(tag => tag.Name == name).Select(tag => tag.Value));
        }

        [Fact]
        public void TagRenameRenamesEveryTagOfTheOldName()
        {
            string oldName = System.Guid.NewGuid().ToString("N"), newName = System.Guid.NewGuid().ToString("N");
            foreach (string view in new[] { "v1", "v2" })
                Assert.True(DBHelper.CreateItem(CONFIG_TYPE.Tag, new Tag { ConfigType = "View", Name = oldName, Value = view }).ReturnCode);

            // 007 ConfigDBManager.UpdateAllTag: the old and the new tag in one <Tags>.
            var oldTag = new Tag { ConfigType = "View", Name = oldName };
            // The new tag takes the old tag's ID, and both go to the server in one <Tags>
            // document.
            var newTag = new Tag { ID = oldTag.ID, ConfigType = "View", Name = newName };
            Assert.True(DBHelper.SetServerConfigItem(CONFIG_TYPE.Tag, oldTag.ID, "<Tags>" + oldTag.Save() + newTag.Save() + "</Tags>").ReturnCode);
            // Sorting makes the check independent of the order in which the server lists tags.
            Assert.Equal(new[] { "v1", "v2" }, ServerTags().Where(tag => tag.Name == newName).Select(tag => tag.Value).OrderBy(value => value));
            Assert.DoesNotContain(ServerTags(), tag => tag.Name == oldName);
        }

        [Fact]
        public void SwitchViewsAreKeptPerUser()
        {
            var views = new SwitchViews { ItemType = typeof(SwitchView), Interval = "15" };
            var view = new SwitchView { View = "v1", OrderNo = "1" };
            views.Items.Add(view.ID, view);
            // The list is kept under the logged-in user's ID, and is read back and deleted by the
            // same key.
            Assert.True(DBHelper.SetListOnly(CONFIG_TYPE.SwitchView, ComHelper.REQUEST_FUNCTION.SWITCHVIEW, LoginData.UserID, views.Save()).ReturnCode);

            var read = (SwitchViews)DBHelper.GetListOnly(CONFIG_TYPE.SwitchView, ComHelper.REQUEST_FUNCTION.SWITCHVIEW, LoginData.UserID);
            Assert.Equal("15", read.Interval);
            // Single fails unless exactly one switch view came back.
            Assert.Equal("v1", ((SwitchView)read.Items.Values.Single()).View);

            // Deleting at the end leaves the user with no switch views for later runs.
            Assert.True(DBHelper.DeleteListOnly(CONFIG_TYPE.SwitchView, ComHelper.REQUEST_FUNCTION.SWITCHVIEW, LoginData.UserID).ReturnCode);
        }

        [Fact]
        public void SynchronizerPicksUpWhatAnotherClientChanged()
        {
            // Sending the adapter straight through ComHelper leaves this client's cache unchanged.
            // WaitFor below then expects the synchronizer to add the adapter, and later to remove
            // it after the DELETE.
            var adapter = new Adapter { Name = "from another client" };
            adapter.Properties.Set("AdapterType", "WEB");
            // Another client: straight to the server, not through this client's cache.
            Assert.True(ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.CONFIG, "Adapter", ComHelper.REQUEST_METHOD.SET, adapter.ID, adapter.Save()).ReturnCode);
            Assert.True(ServerFixture.WaitFor(() => CacheHas(CONFIG_TYPE.Adapter, adapter.ID)));

            Assert.True(ComHelper.ExecuteConfigCommand(ComHelper.REQUEST_FUNCTION.CONFIG, "Adapter", ComHelper.REQUEST_METHOD.DELETE, adapter.ID).ReturnCode);
            Assert.True(ServerFixture.WaitFor(() => !CacheHas(CONFIG_TYPE.Adapter, adapter.ID)));
        }
    }
}
