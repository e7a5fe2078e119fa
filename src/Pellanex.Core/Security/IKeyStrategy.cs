/*
 * Supplies a key string either synchronously or as a Task for asynchronous callers.
 */
using System.Threading.Tasks;

namespace Pellanex.Core.Security
{
	#region Interfaces

	public interface IKeyStrategy
	{
		string GetKey();
		Task<string> GetKeyAsync();
	}

	#endregion Interfaces
}
