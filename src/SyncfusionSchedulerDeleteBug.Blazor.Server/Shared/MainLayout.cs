/*
 * Hands each routed page's body to a LayoutView, which renders it inside ResponsiveLayout. This
 * layout adds no markup of its own.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Components.Page;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Shared {
    public class MainLayout : LayoutComponentBase {
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenComponent<LayoutView>(0);
            builder.AddAttribute(1, "Layout", typeof(ResponsiveLayout));
            builder.AddAttribute(2, "ChildContent", Body);
            builder.CloseComponent();
        }
    }
}
