using System.ComponentModel;

namespace Pellanex.Core.Query
{
	#region Enumerators

	/// <summary>
	/// Comparisons that QueryFactory and SqlQueryFactory can apply to a date.
	/// </summary>
	public enum DateOperators
	{
		Equals,
		[Description("After")]
		Greater,
		[Description("Before")]
		Lesser,
		[Description("On or after")]
		GreaterEqual,
		[Description("On or before")]
		LessEqual,
		[Description("Not equal")]
		NotEqual
	}

	#endregion Enumerators
}
