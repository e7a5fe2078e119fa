using System;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using SyncfusionSchedulerDeleteBug.Blazor.Server.Shared;
namespace SyncfusionSchedulerDeleteBug.Blazor.Server
{
  public partial class App : Microsoft.AspNetCore.Components.ComponentBase
  {
    /// <summary>
    /// Nesting order matters: authentication state cascades from the outermost component, the error
    /// handler wraps the router, and every Open call must be matched by its Close.
    /// </summary>
    protected override void BuildRenderTree(global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
      // Supplies the authentication state as a cascading value; AuthorizeRouteView below reads it,
      // so this must stay above the router.
      __builder.OpenComponent<global::Microsoft.AspNetCore.Components.Authorization.CascadingAuthenticationState>(0);
      // Sequence numbers are fixed per position so the renderer can diff trees; keep them unique
      // and unchanged when editing.
      __builder.AddAttribute(1, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder2) => {
        // Wrapping the router puts every routed page under this shared error handler.
        __builder2.OpenComponent<global::SyncfusionSchedulerDeleteBug.Blazor.Server.Shared.Error>(2);
        __builder2.AddAttribute(3, "ChildContent", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder3) => {
          __builder3.OpenComponent<global::Microsoft.AspNetCore.Components.Routing.Router>(4);
          // Only routable components in this assembly are matched; pages elsewhere fall through to
          // NotFound.
          __builder3.AddAttribute(5, "AppAssembly", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Reflection.Assembly>(typeof(SyncfusionSchedulerDeleteBug.Blazor.Server.Program).Assembly));
          __builder3.AddAttribute(6, "Found", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.RouteData>)((global::Microsoft.AspNetCore.Components.RouteData routeData) => (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder4) => {
            // Checks the matched page's authorization before rendering it in MainLayout.
            __builder4.OpenComponent<global::Microsoft.AspNetCore.Components.Authorization.AuthorizeRouteView>(7);
            __builder4.AddAttribute(8, "RouteData", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::Microsoft.AspNetCore.Components.RouteData>(routeData));
            __builder4.AddAttribute(9, "DefaultLayout", (object)global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<global::System.Type>(typeof(SyncfusionSchedulerDeleteBug.Blazor.Server.Shared.MainLayout)));
            __builder4.AddAttribute(10, "NotAuthorized", (global::Microsoft.AspNetCore.Components.RenderFragment<global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((global::Microsoft.AspNetCore.Components.Authorization.AuthenticationState context) => (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
              __builder5.AddMarkupContent(11, "<p>Sorry, you do not have permission to view this page.</p>");
            }
            )));
            // Shown while the authentication state is still being resolved.
            __builder4.AddAttribute(12, "Authorizing", (global::Microsoft.AspNetCore.Components.RenderFragment)((global::Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder5) => {
              __builder5.AddMarkupContent(13, "<p>Just checking with the boss you can come in.</p>");
            }
            ));
            __builder4.CloseComponent();
          }
          )));
          // Unknown addresses render an alert paragraph inside NotFoundLayout rather than
          // MainLayout.
          __builder3.AddAttribute(14, "NotFound", new RenderFragment(notFoundBuilder => {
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
          __builder3.CloseComponent();
        }
        ));
        __builder2.CloseComponent();
      }
      ));
      __builder.CloseComponent();
    }
  }
}
namespace SyncfusionSchedulerDeleteBug.Blazor.Server
{
  public partial class App
  {
    protected async override global::System.Threading.Tasks.Task OnInitializedAsync() => await base.OnInitializedAsync();
    [global::Microsoft.AspNetCore.Components.InjectAttribute] private AuthenticationStateProvider AuthenticationStateProvider { get; set; }
  }
}
