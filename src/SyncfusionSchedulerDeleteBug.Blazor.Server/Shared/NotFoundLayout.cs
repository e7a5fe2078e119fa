using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Shared {
    /// <summary>
    /// Layout of the not-found message: it renders the body alone.
    /// </summary>
    public class NotFoundLayout : LayoutComponentBase {
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.AddContent(0, Body);
        }
    }
}
