using Microsoft.AspNetCore.Components;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    /// <summary>
    /// Root component: it cascades the authentication state around the router so that routed pages
    /// can use authorization. Its render tree, with the NotFound branch rendered in NotFoundLayout,
    /// stands in App.razor.cs.
    /// </summary>
    public partial class App : ComponentBase {
    }
}
