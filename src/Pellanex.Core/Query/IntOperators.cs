/*
 * Comparison choices for numeric fields, with Description captions for display; the numeric values
 * don't match SqlOperators (Greater is 1 here but 4 there), so casting one enum to the other
 * misaligns.
 */
using System.ComponentModel;

namespace Pellanex.Core.Query
{
	#region Enumerators

	public enum IntOperators
	{
		Equals,
		[Description("Greater than")]
		Greater,
		[Description("Less than")]
		Lesser,
		[Description("Greater or equal")]
		GreaterEqual,
		[Description("Less or equal")]
		LessEqual,
		[Description("Not equal")]
		NotEqual
	}

	#endregion Enumerators
}
