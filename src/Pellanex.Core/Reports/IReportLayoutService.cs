/*
 * Fetches raw layout bytes by report type id or by file name, and applies a byte array to an
 * IReport.
 */
using System;

namespace Pellanex.Core.Reports
{
	#region Interfaces

	public interface IReportLayoutService
	{
		byte[] FetchLayoutData(int typeid);
		byte[] FetchLayoutData(String filename);

		void ApplyLayout(IReport report, byte[] layoutdata);
	}

	#endregion Interfaces
}
