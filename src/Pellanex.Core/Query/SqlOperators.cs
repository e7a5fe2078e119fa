/*
 * Operators a query line can apply, each holding its SQL-style form as a Description; the LIKE
 * patterns show where the wildcard goes as %%, x% or %x.
 */
using System.ComponentModel;

namespace Pellanex.Core.Query
{
	#region Enumerators

	public enum SqlOperators
	{
		[Description("LIKE %%")]
		Contains,
		[Description("<> LIKE %%")]
		NotContains,
		[Description("=")]
		Equals,
		[Description("<>")]
		NotEqual,
		[Description(">")]
		Greater,
		[Description("<")]
		Lesser,
		[Description(">=")]
		GreaterEqual,
		[Description("<=")]
		LessEqual,
		[Description("LIKE x%")]
		Starts,
		[Description("LIKE %x")]
		Ends,
		/// <summary>
		/// DEFAULT is the last member, with the implicit value 10, and its Description is the word
		/// itself.
		/// </summary>
		[Description("DEFAULT")]
		DEFAULT
	}

	#endregion Enumerators
}
