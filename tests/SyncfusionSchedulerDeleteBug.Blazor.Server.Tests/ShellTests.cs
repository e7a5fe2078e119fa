/*
 * Tests the server app's shell from several sides. bUnit renders cover the home page, the error
 * toast and the router. Direct calls cover the time-zone service, the MIME type lookup, the
 * configured HTTP API client and the Startup pipeline's exception handling. The last two tests
 * open real loopback ports. The API test pairs a hand-written HttpListener, which answers exactly
 * twice (200, then 500), with the service under test. The startup test boots the full Startup once
 * per environment, with an extra endpoint that always throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Bunit;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Hosting.Server;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Hosting;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;
using SyncfusionSchedulerDeleteBug.Business.Events;
using Xunit;
using ZalreNex.Blazor.Server.Data;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Tests {
    /// <summary>
    /// The program's shell: home page, error toast, router, and its services.
    /// </summary>
    public class ShellTests : BunitContext {
        [Fact]
        public void IndexKeepsTheChosenTimeAndTheButtonLeadsToTheCalendar() {
            var page = Render<Pages.Index>();
            // Change raises the input's change event with the text. The page is expected to parse
            // it into DefaultTimeValue, and only the time of day is compared.
            page.Find("input[type=time]").Change("09:30");
            Assert.Equal(new TimeSpan(9, 30, 0), page.Instance.DefaultTimeValue?.TimeOfDay);

            page.Find("button.e-progress-btn").Click();
            // bUnit's test NavigationManager records the navigation, so the resulting Uri can be
            // read without a browser.
            Assert.EndsWith("/calendar", Services.GetRequiredService<NavigationManager>().Uri);
        }

        [Fact]
        public async Task ErrorShowsContentWithItsCodeAndHidesOnClose() {
            var error = Render<Error>(parameters => parameters.Add(p => p.ChildContent, "<p>page</p>"));
            // Before ShowError is called, no toast is in the markup.
            Assert.Empty(error.FindAll(".e-toast"));
            // ShowError runs through InvokeAsync so the state change happens on the renderer's
            // dispatcher. The expected text joins message and code as "Not found (404)".
            await error.InvokeAsync(() => error.Instance.ShowError("Event", "Not found", 404));
            Assert.Contains("Not found (404)", error.Find(".e-toast").TextContent);

            error.Find(".e-toast-close-icon").Click();
            Assert.Empty(error.FindAll(".e-toast"));
            // Closing removes only the toast, and the wrapped ChildContent stays rendered.
            Assert.Contains("page", error.Markup);
        }

        [Fact]
        public void UnknownAddressShowsTheNotFoundText() {
            // Registers bUnit's test authorization so App can render. Navigation happens before
            // rendering, so the router resolves the unknown path on its first render.
            AddAuthorization();
            Services.GetRequiredService<NavigationManager>().NavigateTo("/nothing-here");
            var app = Render<App>();
            Assert.Equal("Sorry, there's nothing at this address.", app.Find("p[role=alert]").TextContent);
        }

        [Fact]
        public async Task TimeZoneServiceUsesTheUserOffset() {
            // The offset is set directly, so the service works with a fixed +2 hours instead of a
            // detected one.
            var service = new TimeZoneService { DetectedDateOffset = TimeSpan.FromHours(2) };
            var now = await service.GetLocalDateTime();
            Assert.Equal(TimeSpan.FromHours(2), now.Offset);
            // The result must be the present instant, at most a minute old, only expressed at the
            // user's offset.
            Assert.InRange(DateTimeOffset.UtcNow - now, TimeSpan.Zero, TimeSpan.FromMinutes(1));

            var empty = new CalendarEventsList(new CalendarEventInfo(), new CalendarEventInfo());
            // Clear empties the list built from two models, so this checks that ApplyOffset on an
            // empty list still marks OffsetApplied.
            empty.Clear();
            await service.ApplyOffset(empty);
            Assert.True(empty.OffsetApplied);

            var start = new DateTimeOffset(2026, 3, 1, 8, 0, 0, TimeSpan.Zero);
            var filled = new CalendarEventsList(new CalendarEventInfo(), new CalendarEventInfo { StartTime = start });
            await service.ApplyOffset(filled);
            Assert.Equal(TimeSpan.FromHours(2), filled.NewModel.StartTime?.Offset);
            // Example: 08:00 UTC with +2 hours becomes 10:00 at +02:00. That is the same instant,
            // so it equals start, since DateTimeOffset equality compares instants while the Offset
            // changes.
            Assert.Equal(start, filled.NewModel.StartTime);
        }

        [Fact]
        public void MimeTypesFindKnownExtensionsAndFallBackOtherwise() {
            // FallbackMimeType is a static setting, so it is set here before any lookup that
            // relies on it.
            MimeTypes.FallbackMimeType = "application/octet-stream";
            // The uppercase extension still resolves, so the lookup ignores case.
            Assert.Equal("image/jpeg", MimeTypes.GetMimeType("Photo.JPG"));
            // A name with no extension finds no type through TryGetMimeType. GetMimeType with an
            // unknown extension returns the fallback instead.
            Assert.False(MimeTypes.TryGetMimeType("README", out _));
            Assert.Equal("application/octet-stream", MimeTypes.GetMimeType("data.unknownext"));
            Assert.Contains(".htm", MimeTypes.GetMimeTypeExtensions("text/html"));
        }

        /// <summary>
        /// Minimal host environment given to the API service registration. Only EnvironmentName has
        /// a value, and the request path checked below shows it placed into the URL.
        /// </summary>
        private class TestEnvironment : IWebHostEnvironment {
            public string EnvironmentName { get; set; } = "Testing";
            public string ApplicationName { get; set; }
            public string WebRootPath { get; set; }
            public IFileProvider WebRootFileProvider { get; set; }
            public string ContentRootPath { get; set; }
            public IFileProvider ContentRootFileProvider { get; set; }
        }

        [Fact]
        public async Task ZalreNexApiServiceAsksTheConfiguredServerForJsonAndFailsOnAnErrorStatus() {
            // Port 0 lets the operating system pick a free port. It is read and released so
            // HttpListener can bind the same number.
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var served = Task.Run(async () => {
                string request = null;
                // Serves exactly two requests, 200 then 500, each with a "body <status>" text.
                // Through ??=, only the path and Accept header of the first request are kept.
                foreach (var status in new[] { 200, 500 }) {
                    var context = await listener.GetContextAsync();
                    request ??= $"{context.Request.Url.AbsolutePath} {context.Request.Headers["Accept"]}";
                    context.Response.StatusCode = status;
                    var body = Encoding.UTF8.GetBytes($"body {status}");
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
                return request;
            });

            // The configured URL holds a $SERVER$ placeholder, which the final assertion shows
            // replaced by the environment name "Testing".
            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> {
                ["ZalreNexApi:Url"] = $"http://127.0.0.1:{port}/$SERVER$/",
            }).Build();
            var services = new ServiceCollection().AddLogging().AddSingleton<IWebHostEnvironment>(new TestEnvironment());
            services.AddZalreNexApiService(configuration);
            using var provider = services.BuildServiceProvider();

            var service = provider.GetRequiredService<ZalreNexApiService>();
            Assert.Equal("body 200", await service.GetStringAsync("events"));
            // The second call gets the 500 status and must throw HttpRequestException rather than
            // return the error body.
            await Assert.ThrowsAsync<HttpRequestException>(() => service.GetStringAsync("events"));
            // Awaiting served waits for both answers. The expected path and Accept header show the
            // placeholder replaced and JSON requested with q=1.0.
            Assert.Equal("/Testing/events application/json; q=1.0", await served);
        }

        /// <summary>
        /// Startup filter that runs the normal Configure and then appends a terminal middleware
        /// throwing for every request that reaches it.
        /// </summary>
        private class FailingRequest : IStartupFilter {
            public Action<IApplicationBuilder> Configure(Action<IApplicationBuilder> next) => app => {
                next(app);
                // The exception message is the marker the test searches for in the response body.
                app.Run(_ => throw new InvalidOperationException("failure details"));
            };
        }

        [Fact]
        public async Task ExceptionDetailsAreShownInDevelopmentOnly() {
            foreach (var (environment, shown) in new[] { ("Development", true), ("Production", false) }) {
                // Kestrel listens on port 0, and the actual address is read back from
                // IServerAddressesFeature once the host has started.
                using var host = new HostBuilder().ConfigureWebHost(web => web.UseKestrel().UseUrls("http://127.0.0.1:0")
                    .UseEnvironment(environment)
                    .ConfigureServices(services => services.AddTransient<IStartupFilter, FailingRequest>())
                    .UseStartup<Startup>()).Build();
                await host.StartAsync();
                var address = host.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
                using var client = new HttpClient();
                var response = await client.GetAsync(address + "/missing.txt");
                Assert.Equal(HttpStatusCode.InternalServerError, response.StatusCode);
                // Both environments return 500, but only Development is expected to include the
                // exception message in the body.
                Assert.Equal(shown, (await response.Content.ReadAsStringAsync()).Contains("failure details"));
                // Stopping inside the loop shuts this host down before the next environment's host
                // is built.
                await host.StopAsync();
            }
        }
    }
}
