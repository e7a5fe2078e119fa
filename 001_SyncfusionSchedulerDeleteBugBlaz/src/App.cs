using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    /// <summary>
    /// Root component: it cascades the authentication state around the router so that routed pages
    /// can use authorization.
    /// </summary>
    public class App : ComponentBase {
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            // Sequence numbers 0 to 14 are fixed literals that Blazor uses to diff the tree, so
            // they must stay unique and unchanged between renders.
            builder.OpenComponent<CascadingAuthenticationState>(0);
            builder.AddAttribute(1, "ChildContent", new RenderFragment(authBuilder => {
                authBuilder.OpenComponent<Router>(2);
                authBuilder.AddAttribute(3, "AppAssembly", typeof(Program).Assembly);
                // A matched route renders through AuthorizeRouteView inside MainLayout.
                authBuilder.AddAttribute(4, "Found", new RenderFragment<RouteData>(routeData => foundBuilder => {
                    foundBuilder.OpenComponent<AuthorizeRouteView>(5);
                    foundBuilder.AddAttribute(6, "RouteData", routeData);
                    foundBuilder.AddAttribute(7, "DefaultLayout", typeof(MainLayout));
                    foundBuilder.CloseComponent();
                }));
                // Unknown addresses render an alert paragraph inside NotFoundLayout rather than
                // MainLayout.
                authBuilder.AddAttribute(8, "NotFound", new RenderFragment(notFoundBuilder => {
                    notFoundBuilder.OpenComponent<LayoutView>(9);
                    notFoundBuilder.AddAttribute(10, "Layout", typeof(NotFoundLayout));
                    notFoundBuilder.AddAttribute(11, "ChildContent", new RenderFragment(layoutBuilder => {
                        layoutBuilder.OpenElement(12, "p");
                        layoutBuilder.AddAttribute(13, "role", "alert");
                        layoutBuilder.AddContent(14, "Sorry, there's nothing at this address.");
                        layoutBuilder.CloseElement();
                    }));
                    notFoundBuilder.CloseComponent();
                }));
                authBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
