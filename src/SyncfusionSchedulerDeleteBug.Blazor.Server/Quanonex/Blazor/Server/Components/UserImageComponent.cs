using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Quanonex.Blazor.Server.Components {
    /// <summary>
    /// The worker's picture: no art exists, so a grey placeholder titled with the id.
    /// </summary>
    public class UserImageComponent : ComponentBase {
        [Parameter]
        public int UserWorkerId { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", "user-image");
            builder.AddAttribute(2, "title", UserWorkerId.ToString());
            builder.AddAttribute(3, "style", "display:inline-block;width:24px;height:24px;border-radius:50%;background:#ccc");
            builder.CloseElement();
        }
    }
}
