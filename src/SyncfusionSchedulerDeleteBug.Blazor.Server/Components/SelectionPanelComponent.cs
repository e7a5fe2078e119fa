/*
 * Wraps a title fragment and a content fragment in a div.selection-panel, each inside its own
 * classed div, with the title first. The panel has no state or events; it changes only when its
 * parameters change.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// A panel with a title above its content.
    /// </summary>
    public class SelectionPanelComponent : ComponentBase {
        [Parameter]
        public RenderFragment TitleTemplate { get; set; }

        [Parameter]
        public RenderFragment ContentTemplate { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "selection-panel");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "selection-panel-title");
            // A null template still leaves its div in place, empty.
            builder.AddContent(4, TitleTemplate);
            builder.CloseElement();
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "selection-panel-content");
            builder.AddContent(7, ContentTemplate);
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
