// Stand-in for Syncfusion's Blazor library, which the registry here does not serve.
// It holds only the namespaces, types and members the program calls.
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace Syncfusion.Blazor {
    public static class SyncfusionBlazorServiceExtensions {
        /// <summary>The stand-in needs no services; the collection is returned unchanged.</summary>
        public static IServiceCollection AddSyncfusionBlazor(this IServiceCollection services) {
            return services;
        }
    }

    /// <summary>Time-zone source of a date-time picker; renders nothing.</summary>
    public class DateTimePickerTimeZone : ComponentBase {
        [Parameter] public string[] Source { get; set; }
    }
}

namespace Syncfusion.Licensing {
    public static class SyncfusionLicenseProvider {
        /// <summary>
        /// The stand-in accepts no key: it registers nothing and the program stays unlicensed.
        /// </summary>
        public static void RegisterLicense(string key) {
        }
    }
}
