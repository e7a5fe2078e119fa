/*
 * Renders nothing: it adds no parameters, state or markup to ComponentBase.
 */
using Microsoft.AspNetCore.Components;

namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Shared {
    public class TopNavMenu : ComponentBase {
    }
}
