namespace Pellanex.Core
{
	#region Interfaces

	/// <summary>
	/// Success flag plus a payload of type T.
	/// </summary>
	public interface IMethodResult<T>
	{
		bool IsSuccess { get; set; }
		T Result { get; set; }
	}

	#endregion Interfaces
}
