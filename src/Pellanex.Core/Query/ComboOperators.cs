using System.ComponentModel;

namespace Pellanex.Core.Query
{
	#region Enumerators

	/// <summary>
	/// A list line matches the selected item's value.
	/// </summary>
	public enum ComboOperators
	{
		Equals,
		[Description("Not equal")]
		NotEqual
	}

	#endregion Enumerators
}
