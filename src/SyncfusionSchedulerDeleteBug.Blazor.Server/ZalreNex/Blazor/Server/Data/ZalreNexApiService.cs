/*
 * Registers and implements a typed HTTP client for an external API. The extension method reads the
 * base URL from configuration, puts the host environment's name in place of $SERVER$, asks for
 * HTTP/2 and JSON, and adds an Accept-Language header when one is configured. The service then
 * issues GETs relative to that base and returns each body as text, logging through
 * source-generated messages.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace ZalreNex.Blazor.Server.Data {
    public static class ZalreNexApiServiceExtensions {
        public static void AddZalreNexApiService(this IServiceCollection services, IConfiguration configuration) {
            services.AddScoped<ZalreNexApiService>();
            services.AddHttpClient<ZalreNexApiService>((serviceProvider, client) => {
                // The match ignores case, so a value that contains $server$ gets Staging in its
                // place when the environment is Staging.
                string uriString = configuration["ZalreNexApi:Url"];
                // The URL setting must be present: a missing "ZalreNexApi:Url" gives null here and
                // Replace throws while the client is being created.
                uriString = uriString.Replace("$SERVER$", serviceProvider.GetRequiredService<IWebHostEnvironment>().EnvironmentName, StringComparison.InvariantCultureIgnoreCase);
                // new Uri needs an absolute URI here, and a relative value throws
                // UriFormatException.
                client.BaseAddress = new Uri(uriString);
                // Requests default to HTTP/2. With the default version policy, the client may fall
                // back to a lower version.
                client.DefaultRequestVersion = HttpVersion.Version20;
                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json", 1.0));
                // An empty or missing setting adds no header. A value that does not parse makes
                // ParseAdd throw.
                if (!string.IsNullOrEmpty(configuration.GetValue("ZalreNexApi:AcceptLanguageHeader", string.Empty))) {
                    client.DefaultRequestHeaders.AcceptLanguage.ParseAdd(configuration["ZalreNexApi:AcceptLanguageHeader"]);
                }
            });
        }
    }

    public partial class ZalreNexApiService {
        private readonly HttpClient _httpClient;
        private readonly ILogger<ZalreNexApiService> _logger;

        public ZalreNexApiService(HttpClient httpClient, ILogger<ZalreNexApiService> logger) {
            _httpClient = httpClient;
            _logger = logger;
        }

        /// <summary>
        /// Issues a GET relative to BaseAddress and returns the body as text; an error status
        /// throws HttpRequestException.
        /// </summary>
        public async Task<string> GetStringAsync(string path) {
            if (_logger != null && _logger.IsEnabled(LogLevel.Information)) {
                _logger.SendingRequest(path);
            }
            using HttpResponseMessage httpResponseMessage = await _httpClient.GetAsync(path);
            _ = httpResponseMessage.EnsureSuccessStatusCode();
            if (_logger != null && _logger.IsEnabled(LogLevel.Information)) {
                _logger.Response200Ok();
            }
            return await httpResponseMessage.Content.ReadAsStringAsync();
        }
    }

    /// <summary>
    /// The service's log messages.
    /// </summary>
    internal static partial class ZalreNexApiServiceLog {
        /// <summary>
        /// The source generator writes the bodies of these partial methods, and {Path} is filled in
        /// from the path argument.
        /// </summary>
        [LoggerMessage(EventId = 1, Level = LogLevel.Information, Message = "Sending request {Path}")]
        public static partial void SendingRequest(this ILogger logger, string path);

        [LoggerMessage(EventId = 2, Level = LogLevel.Information, Message = "Response 200 OK")]
        public static partial void Response200Ok(this ILogger logger);
    }
}
