using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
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
            page.Find("input[type=time]").Change("09:30");
            Assert.Equal(new TimeSpan(9, 30, 0), page.Instance.DefaultTimeValue?.TimeOfDay);

            page.Find("button.e-progress-btn").Click();
            Assert.EndsWith("/calendar", Services.GetRequiredService<NavigationManager>().Uri);
        }

        [Fact]
        public async Task ErrorShowsContentWithItsCodeAndHidesOnClose() {
            var error = Render<Error>(parameters => parameters.Add(p => p.ChildContent, "<p>page</p>"));
            Assert.Empty(error.FindAll(".e-toast"));
            await error.InvokeAsync(() => error.Instance.ShowError("Event", "Not found", 404));
            Assert.Contains("Not found (404)", error.Find(".e-toast").TextContent);

            error.Find(".e-toast-close-icon").Click();
            Assert.Empty(error.FindAll(".e-toast"));
            Assert.Contains("page", error.Markup);
        }

        [Fact]
        public void UnknownAddressShowsTheNotFoundText() {
            AddAuthorization();
            Services.GetRequiredService<NavigationManager>().NavigateTo("/nothing-here");
            var app = Render<App>();
            Assert.Equal("Sorry, there's nothing at this address.", app.Find("p[role=alert]").TextContent);
        }

        [Fact]
        public async Task TimeZoneServiceUsesTheUserOffset() {
            var service = new TimeZoneService { DetectedDateOffset = TimeSpan.FromHours(2) };
            var now = await service.GetLocalDateTime();
            Assert.Equal(TimeSpan.FromHours(2), now.Offset);
            Assert.InRange(DateTimeOffset.UtcNow - now, TimeSpan.Zero, TimeSpan.FromMinutes(1));

            var empty = new CalendarEventsList(new CalendarEventInfo(), new CalendarEventInfo());
            empty.Clear();
            await service.ApplyOffset(empty);
            Assert.True(empty.OffsetApplied);

            var start = new DateTimeOffset(2026, 3, 1, 8, 0, 0, TimeSpan.Zero);
            var filled = new CalendarEventsList(new CalendarEventInfo(), new CalendarEventInfo { StartTime = start });
            await service.ApplyOffset(filled);
            Assert.Equal(TimeSpan.FromHours(2), filled.NewModel.StartTime?.Offset);
            Assert.Equal(start, filled.NewModel.StartTime);
        }

        [Fact]
        public void MimeTypesFindKnownExtensionsAndFallBackOtherwise() {
            MimeTypes.FallbackMimeType = "application/octet-stream";
            Assert.Equal("image/jpeg", MimeTypes.GetMimeType("Photo.JPG"));
            Assert.False(MimeTypes.TryGetMimeType("README", out _));
            Assert.Equal("application/octet-stream", MimeTypes.GetMimeType("data.unknownext"));
            Assert.Contains(".htm", MimeTypes.GetMimeTypeExtensions("text/html"));
        }

        private class TestEnvironment : IWebHostEnvironment {
            public string EnvironmentName { get; set; } = "Testing";
            public string ApplicationName { get; set; }
            public string WebRootPath { get; set; }
            public IFileProvider WebRootFileProvider { get; set; }
            public string ContentRootPath { get; set; }
            public IFileProvider ContentRootFileProvider { get; set; }
        }

        [Fact]
        public async Task ZalreNexApiServiceAsksTheConfiguredServerForJsonAndReturnsAnyBody() {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            var served = Task.Run(async () => {
                var context = await listener.GetContextAsync();
                var request = $"{context.Request.Url.AbsolutePath} {context.Request.Headers["Accept"]}";
                context.Response.StatusCode = 500;
                var body = Encoding.UTF8.GetBytes("server error body");
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
                return request;
            });

            var configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string> {
                ["ZalreNexApi:Url"] = $"http://127.0.0.1:{port}/$SERVER$/",
            }).Build();
            var services = new ServiceCollection().AddLogging().AddSingleton<IWebHostEnvironment>(new TestEnvironment());
            services.AddZalreNexApiService(configuration);
            using var provider = services.BuildServiceProvider();

            var body = await provider.GetRequiredService<ZalreNexApiService>().GetStringAsync("events");
            Assert.Equal("server error body", body);
            Assert.Equal("/Testing/events application/json; q=1.0", await served);
        }
    }
}
