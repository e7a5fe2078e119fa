namespace SyncfusionSchedulerDeleteBug.Blazor.Server.Components {
    /// <summary>
    /// The type of an input field, rendered in lower case, e.g. Text gives type="text".
    /// </summary>
    public enum InputType {
        Text,
        Password,
        Email,
        Number
    }
}
