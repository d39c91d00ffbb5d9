using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using com.JALSAVAN.SB.Biz;
using com.JALSAVAN.SB.Biz.Com;
using com.JALSAVAN.SB.Common;
using Xunit;

namespace com.JALSAVAN.SB.Tests.Server
{
    /// <summary>
    /// ComHelper and BackAppManager are static singletons, so the test classes of this collection
    /// share one server, started in-process once per run.
    /// </summary>
    [CollectionDefinition("BackAppManager")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }

    /// <summary>
    /// Starts the server and puts the client where a successful login would: connection settings,
    /// LoginData, settings of the Manager, BackAppManager.InitAfterLogin.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public SBServer.Server Server { get; } = new SBServer.Server();
        public int Port { get; } = FreePort();
        public string DataFolder { get; } = Path.Combine(TestSetup.DataHome, "server");

        public ServerFixture()
        {
            Server.Start(Port, DataFolder);
            BackAppManager manager = BackAppManager.GetInstance();
            manager.Init();
            manager.OperatorMode = CodeLib.OPERATOR_MODE.MANAGER;
            manager.LoadSettingManager();
            ComHelper.Hostname = "127.0.0.1";
            ComHelper.Port = Port;
            ComHelper.IsSSLProtocol = false;
            LoginData.IsLogined = true;
            LoginData.UserID = "10";
            LoginData.LoginID = "admin";
            LoginData.UserName = "Administrator";
            LoginData.UserRole = CodeLib.USER_ROLE.ADMIN;
            manager.InitAfterLogin();
        }

        public void Dispose() => Server.Stop();

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Polls until probe gives a non-default value (background sync, async transfers).
        /// </summary>
        public static T WaitFor<T>(Func<T> probe, int seconds = 40)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            T value = probe();
            while (Equals(value, default(T)) && DateTime.Now < end)
            {
                Thread.Sleep(200);
                value = probe();
            }
            return value;
        }
    }
}
