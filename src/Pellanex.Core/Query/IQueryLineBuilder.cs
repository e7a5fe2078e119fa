/*
 * Describes a builder for one query line: callers set the field, caption, default, operator, null
 * check, list items and binding paths, then call GetResult to get a QueryLine.
 */
using System.Collections;

namespace Pellanex.Core.Query
{
	#region Interfaces

	public interface IQueryLineBuilder
	{
		string Key { get; set; }
		string FieldName { get; set; }
		string Title { get; set; }

		object DefaultValue { get; set; }
		bool Visible { get; set; }
		SqlOperators SqlOp { get; set; }
		bool CheckForNull { get; set; }

		IList Items { get; set; }
		string DisplayPath { get; set; }
		string MemberPath { get; set; }

		/// <summary>
		/// This is read-only, so each implementation fixes which QueryLineType it builds.
		/// </summary>
		QueryLineType TemplateType { get; }

		QueryLine GetResult();
	}

	#endregion Interfaces
}
