/*
 * Holds a width and a height as whole numbers.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Data {
    public class WindowDimensions {
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
