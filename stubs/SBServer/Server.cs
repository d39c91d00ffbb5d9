// Replacement of the product's server for local runs and tests (not the real server): the HTTP
// front. POST /SBServerEngine/Command (form field XML), GET /SBServerEngine/datafiles/... (files of
// the data folder's Image/ and Update/), POST /SBServerEngine/ImageUpload (multipart, part "file").
using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace SBServer
{
    public class Server
    {
        private WebApplication app;

        public string DataFolder { get; private set; }

        internal ConfigStore Config { get; private set; }
        internal ImageStore Images { get; private set; }
        internal Commands Commands { get; private set; }

        /// <summary>
        /// Starts listening on 127.0.0.1:port with its store in dataFolder (created and seeded
        /// from the Seed folder beside the program when new).
        /// </summary>
        public void Start(int port, string dataFolder)
        {
            if (app != null) return;

            DataFolder = Path.GetFullPath(dataFolder);
            Directory.CreateDirectory(DataFolder);
            Config = new ConfigStore(DataFolder, Path.Combine(AppContext.BaseDirectory, "Seed"));
            Images = new ImageStore(DataFolder);
            Commands = new Commands(this);

            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
            builder.Logging.ClearProviders();
            // The host does not take Ctrl+C or SIGTERM of the process (a test run); Program does.
            builder.Services.AddSingleton<IHostLifetime, PlainLifetime>();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            builder.WebHost.ConfigureKestrel(k => k.Limits.MaxRequestBodySize = null);
            builder.Services.Configure<FormOptions>(o => { o.ValueLengthLimit = int.MaxValue; o.MultipartBodyLengthLimit = long.MaxValue; });
            app = builder.Build();

            app.MapPost("/SBServerEngine/Command", async ctx =>
            {
                var form = await ctx.Request.ReadFormAsync();
                string reply = Commands.Handle(form["XML"]);
                ctx.Response.ContentType = "text/xml; charset=utf-8";
                await ctx.Response.WriteAsync(reply);
            });
            // Only the image and update folders are served; the rest of the data folder is not.
            app.MapGet("/SBServerEngine/datafiles/{**path}", (string path) =>
            {
                string folder = path?.Substring(0, Math.Max(path.IndexOf('/'), 0));
                string file = folder == "Image" || folder == "Update" ? Inside(Path.Combine(DataFolder, folder), path.Substring(folder.Length + 1)) : null;
                return file != null && File.Exists(file) ? Results.File(file, "application/octet-stream") : Results.NotFound();
            });
            app.MapPost("/SBServerEngine/ImageUpload", async ctx =>
            {
                var form = await ctx.Request.ReadFormAsync();
                var part = form.Files["file"];
                if (part == null) { ctx.Response.StatusCode = 400; return; }
                using (var ms = new MemoryStream())
                {
                    await part.CopyToAsync(ms);
                    Images.Save(ctx.Request.Query["type"], ctx.Request.Query["theme"], ctx.Request.Query["category"], Path.GetFileName(part.FileName.Replace('\\', '/')), ms.ToArray());
                }
            });
            app.StartAsync().GetAwaiter().GetResult();
        }

        public void Stop()
        {
            if (app == null) return;
            app.StopAsync().GetAwaiter().GetResult();
            app.DisposeAsync().AsTask().GetAwaiter().GetResult();
            app = null;
        }

        private sealed class PlainLifetime : IHostLifetime
        {
            public Task WaitForStartAsync(System.Threading.CancellationToken cancellationToken) => Task.CompletedTask;
            public Task StopAsync(System.Threading.CancellationToken cancellationToken) => Task.CompletedTask;
        }

        /// <summary>
        /// Full path of a relative path under root, or null when it leaves root.
        /// </summary>
        internal static string Inside(string root, string relative)
        {
            if (string.IsNullOrEmpty(relative)) return null;
            string full = Path.GetFullPath(Path.Combine(root, relative.Replace('\\', '/')));
            return full.StartsWith(root.TrimEnd('/') + "/", StringComparison.Ordinal) ? full : null;
        }
    }
}
