// Replacement of the product's server for local runs and tests (not the real server).
// Usage: SBServer <port> <data folder>   (e.g. dotnet run --project stubs/SBServer -- 18192 /tmp/sbdata)
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace SBServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("Usage: SBServer <port> <data folder>");
                return 1;
            }
            var server = new Server();
            server.Start(port, args[1]);
            Console.WriteLine("SBServer listening on http://127.0.0.1:" + port + "/ with data in " + server.DataFolder + " (Ctrl+C stops)");
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
            using (PosixSignalRegistration.Create(PosixSignal.SIGTERM, context => { context.Cancel = true; stop.Set(); }))
            {
                stop.Wait();
            }
            server.Stop();
            return 0;
        }
    }
}
