using System.ComponentModel;

namespace Pellanex.Core.Query
{
	#region Enumerators

	/// <summary>
	/// A Yes/No line compares for equality only.
	/// </summary>
	public enum BooleanOperators
	{
		[Description("Is")]
		Equals,
		[Description("Is not")]
		NotEqual
	}

	#endregion Enumerators
}
