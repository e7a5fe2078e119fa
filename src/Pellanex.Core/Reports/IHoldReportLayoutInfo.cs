/*
 * Read-only details naming a report layout both by numeric report type and by file name.
 */
namespace Pellanex.Core.Reports
{
	#region Interfaces

	public interface IHoldReportLayoutInfo
	{
		int ReportTypeId { get; }
		string Filename { get; }
	}

	#endregion Interfaces
}
