/*
 * A single hook that processes a report for viewing and returns a bool result.
 */
namespace Pellanex.Core.Reports
{
	public interface IViewReportProvider
	{
		bool Process(IReport report);
	}
}
