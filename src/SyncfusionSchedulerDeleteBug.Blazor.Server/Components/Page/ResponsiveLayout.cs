using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Page {
    /// <summary>
    /// Outer layout of MainLayout: it renders the page body (TopNavMenu and LoginDisplay are empty).
    /// </summary>
    public class ResponsiveLayout : LayoutComponentBase {
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.AddContent(0, Body);
        }
    }
}
