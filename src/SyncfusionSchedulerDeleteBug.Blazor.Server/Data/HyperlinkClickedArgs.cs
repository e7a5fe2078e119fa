/*
 * Plain holder of an integer id and a text value.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class HyperlinkClickedArgs {
        public int Id { get; set; }
        public string Text { get; set; }
    }
}
