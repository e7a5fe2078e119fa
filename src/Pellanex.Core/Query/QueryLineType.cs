/*
 * The kinds of query line a builder can report through IQueryLineBuilder.TemplateType.
 */
using System;

namespace Pellanex.Core.Query
{
	#region Enumerators

	public enum QueryLineType
	{
		Text,
		Number,
		DateTime,
		Boolean,
		List
	}

	#endregion Enumerators
}
