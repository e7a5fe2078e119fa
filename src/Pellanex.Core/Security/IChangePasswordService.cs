/*
 * Changes a password in one call, given a numeric Id and a string named secure.
 */
namespace Pellanex.Core.Security
{
	#region Interfaces

	public interface IChangePasswordService
	{
		void Execute(int Id, string secure);
	}

	#endregion Interfaces
}
