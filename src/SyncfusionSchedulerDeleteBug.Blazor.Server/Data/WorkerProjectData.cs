/*
 * Holds a project id and name pair, plus a two-value menu kind.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data
{
    public class WorkerProjectData
    {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
    }

    public enum MenuType
    {
        NavLink = 0,
        /// <summary>
        /// Takes the value 1 implicitly, one past NavLink.
        /// </summary>
        Other
    }
}
