namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// Where a component keeps its state in the browser.
    /// </summary>
    public enum StorageScope {
        None,
        Session
    }
}
