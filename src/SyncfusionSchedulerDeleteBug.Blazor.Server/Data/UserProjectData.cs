/*
 * Flat row that joins one worker to a company, a project and a country, each given as an id and a
 * name.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class UserProjectData {
        public int WorkerId { get; set; }
        public string WorkerName { get; set; }
        public int CompanyId { get; set; }
        public string CompanyName { get; set; }
        public int ProjectId { get; set; }
        public string ProjectName { get; set; }
        public int CountryId { get; set; }
        public string Country { get; set; }
    }
}
