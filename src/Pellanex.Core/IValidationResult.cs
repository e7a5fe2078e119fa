namespace Pellanex.Core
{
	#region Interfaces

	/// <summary>
	/// Success flag plus a whole-number result.
	/// </summary>
	public interface IValidationResult
	{
		bool IsSuccess { get; set; }
		int Result { get; set; }
	}

	#endregion Interfaces
}
