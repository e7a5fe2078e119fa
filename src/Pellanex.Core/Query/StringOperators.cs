/*
 * Text-match choices for string fields; only the members whose names read awkwardly carry
 * Description captions.
 */
using System.ComponentModel;

namespace Pellanex.Core.Query
{
	#region Enumerators

	public enum StringOperators
	{
		Contains,
		[Description("Doesn't Contain")]
		NotContains,
		Equals,
		[Description("Starts with")]
		Starts,
		[Description("Ends with")]
		Ends
	}

	#endregion Enumerators
}
