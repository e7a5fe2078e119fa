/*
 * Layout editing: LoadLayoutInfo takes a file name, LayoutInfo exposes the details, and edit and
 * restore each return a bool.
 */
namespace Pellanex.Core.Reports
{
	#region Interfaces

	public interface IReportEditService
	{
		IHoldReportLayoutInfo LayoutInfo { get; }
		void LoadLayoutInfo(string filename);

		bool EditLayout();
		bool RestoreLayout();
	}

	#endregion Interfaces
}
