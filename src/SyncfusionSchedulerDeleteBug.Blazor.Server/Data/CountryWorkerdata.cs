/*
 * Links a worker, by id and name, to a country id.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class CountryWorkerData {
        public int CountryId { get; set; }
        public int WorkerId { get; set; }
        public string WorkerName { get; set; }
    }
}
