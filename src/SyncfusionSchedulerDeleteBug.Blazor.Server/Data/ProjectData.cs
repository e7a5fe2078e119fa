/*
 * Pairs a project's numeric id with its name.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class ProjectData {
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }

    }
}
