/*
 * Configures services and the HTTP pipeline. Services are MVC core, Razor pages, server-side
 * Blazor, the typed API client, and a TimeZoneService and a ScheduleController scoped to each
 * circuit. The pipeline sets headers, redirects to HTTPS, serves static files, routes, applies the
 * cookie policy, and maps controllers, the Blazor hub and a fallback page.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using ZalreNex.Blazor.Server.Data;
using System;
using System.Collections.Generic;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    public class Startup {
        public Startup(IConfiguration configuration) {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }
        public void ConfigureServices(IServiceCollection services) {
            _ = services.AddOptions();
            _ = services.AddMvcCore();

            _ = services.AddRazorPages();
            _ = services.AddServerSideBlazor();

            // The scoped registration here is repeated by AddZalreNexApiService, which also
            // attaches the configured typed HttpClient.
            _ = services.AddScoped<ZalreNexApiService>();
            services.AddZalreNexApiService(Configuration);

            services.AddScoped<TimeZoneService>();
            // One store of events per circuit, shared by the calendar page and its edit dialog.
            services.AddScoped<ScheduleController>();

        }

        public void Configure(IApplicationBuilder app,
            IWebHostEnvironment env,
            ILoggerFactory logger) {

            // Logs the environment name once at startup.
            logger.CreateLogger<Startup>().LogInformation($"Starting server - {env.EnvironmentName}");
            // Exception details are shown in the Development environment only.
            if (env.IsDevelopment()) {
                _ = app.UseDeveloperExceptionPage();
            }

            // Runs for each request before the rest of the pipeline. Any existing X-Frame-Options
            // header is replaced by SAMEORIGIN, so only pages of the same origin may frame these
            // responses.
            app.Use(async (context, next) => {
                context.Response.Headers.Remove("X-Frame-Options");
                context.Response.Headers.Append("X-Frame-Options", "SAMEORIGIN");
                await next();
            });

            app.UseHttpsRedirection();
            _ = app.UseBlazorFrameworkFiles();

            _ = app.UseStaticFiles();
            // Routing comes after static files, so files found on disk are served before endpoint
            // matching.
            _ = app.UseRouting();

            _ = app.UseCookiePolicy();
            _ = app.UseEndpoints(endpoints=>{
                _ = endpoints.MapControllerRoute(
                    name: "default",
                    pattern: "{controller=Home}/{action=Index}/{id?}");
                _ = endpoints.MapBlazorHub();
                // Any path that no other endpoint matches is served by the _Host page, where the
                // Blazor router takes over.
                _ = endpoints.MapFallbackToPage("/_Host");
            });
        }
    }
}
