/*
 * Names an environment and holds its core database, project database and storage connection
 * strings; Activate is awaitable and returns no value.
 */
using System.Threading.Tasks;

namespace Pellanex.Core.Settings
{
	#region Interfaces

	public interface IApplicationEnvironment
	{
		string EnvironmentName { get; }
		string CoreDbConnection { get; }
		string ProjectDbConnection { get; }
		string StorageConnection { get; }

		Task Activate();
	}

	#endregion Interfaces
}
