/*
 * Starts the server. It registers a Syncfusion license if one is set, then builds and runs a host
 * with Syncfusion services, the Startup pipeline on localhost port 5000 over HTTP, and Serilog as
 * the only logging provider.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Syncfusion.Blazor;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;

using Serilog;


namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    public class Program {
        public static void Main(string[] args) {
            // This runs before the host is built, so license registration comes before any
            // component renders.
            SyncfusionLicenseActivator.Activate();
            CreateHostBuilder(args).Build().Run();
        }

        public static IHostBuilder CreateHostBuilder(string[] args) {
            return Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder(args)
                .ConfigureServices((context, services) => {
                    _ = services.AddSyncfusionBlazor();
                })
                .ConfigureWebHostDefaults(webBuilder => {
                    _ = webBuilder.UseUrls("http://localhost:5000");
                    _ = webBuilder.UseStartup<Startup>();
                    _ = webBuilder.UseWebRoot("wwwroot");
                })
                .ConfigureLogging(logging => {
                    // The default providers are removed first. Passing true lets the provider
                    // dispose the Serilog logger on shutdown.
                    _ = logging.ClearProviders();
                    _ = logging.AddSerilog(Serilog.Log.Logger, true);
                })
                ;
        }
    }
}
