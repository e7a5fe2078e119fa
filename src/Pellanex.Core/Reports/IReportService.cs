/*
 * Output actions for reports; only ViewReport takes the report, and the other three take no
 * arguments.
 */
namespace Pellanex.Core.Reports
{
	#region Interfaces

	public interface IReportService
	{
		void PrintReport();
		void ViewReport(IReport report);
		void EmailReport();
		void ExportReport();
	}

	#endregion Interfaces
}
