/*
 * Pairs a country's numeric id with its display name.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class CountryData {
        public int CountryId { get; set; }
        public string CountryName { get; set; }
    }
}
