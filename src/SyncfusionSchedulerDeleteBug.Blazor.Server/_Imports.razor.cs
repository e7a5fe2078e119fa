/*
 * Holds an empty Execute method, and the class declares no other members.
 */
namespace SyncfusionSchedulerDeleteBug.Blazor.Server
{
  public class _Imports
  {
    protected void Execute()
    {
    }
  }
}
