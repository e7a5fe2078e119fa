/*
 * Builds the root component tree in code rather than markup. Authentication state cascades down to
 * an Error wrapper, which hosts a Router that finds routable pages in the Program assembly.
 * Matched routes render through AuthorizeRouteView with MainLayout as the default layout, while
 * unmatched addresses show an alert paragraph inside NotFoundLayout. The second partial adds an
 * injected authentication state provider and an initializer that only awaits the base.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;
namespace SyncfusionSchedulerDeleteBug.Blazor.Server
{
  public partial class App : ComponentBase
  {
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
      // Sequence numbers are fixed literals so the renderer can match frames between renders, and
      // each lambda fragment numbers its own frames.
      builder.OpenComponent<CascadingAuthenticationState>(0);
      builder.AddAttribute(1, "ChildContent", new RenderFragment(stateBuilder => {
        stateBuilder.OpenComponent<Error>(2);
        stateBuilder.AddAttribute(3, "ChildContent", new RenderFragment(errorBuilder => {
          errorBuilder.OpenComponent<Router>(4);
          errorBuilder.AddAttribute(5, "AppAssembly", typeof(Program).Assembly);
          errorBuilder.AddAttribute(6, "Found", new RenderFragment<RouteData>(routeData => foundBuilder => {
            foundBuilder.OpenComponent<AuthorizeRouteView>(7);
            foundBuilder.AddAttribute(8, "RouteData", routeData);
            foundBuilder.AddAttribute(9, "DefaultLayout", typeof(MainLayout));
            // The AuthenticationState context is ignored, so every denied user sees the same fixed
            // message.
            foundBuilder.AddAttribute(10, "NotAuthorized", new RenderFragment<AuthenticationState>(context => notAuthorizedBuilder => {
              notAuthorizedBuilder.AddMarkupContent(11, "<p>Sorry, you do not have permission to view this page.</p>");
            }
            ));
            // Rendered only while the authorization check for the route is still in progress.
            foundBuilder.AddAttribute(12, "Authorizing", new RenderFragment(authorizingBuilder => {
              authorizingBuilder.AddMarkupContent(13, "<p>Just checking with the boss you can come in.</p>");
            }
            ));
            foundBuilder.CloseComponent();
          }
          ));
          errorBuilder.AddAttribute(14, "NotFound", new RenderFragment(notFoundBuilder => {
              // Numbers 9–14 repeat those of the Found branch, which is allowed because this
              // fragment builds a separate frame sequence.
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
          errorBuilder.CloseComponent();
        }
        ));
        stateBuilder.CloseComponent();
      }
      ));
      builder.CloseComponent();
    }
  }
}
namespace SyncfusionSchedulerDeleteBug.Blazor.Server
{
  public partial class App
  {
    protected async override Task OnInitializedAsync() => await base.OnInitializedAsync();
    [Inject] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
  }
}
