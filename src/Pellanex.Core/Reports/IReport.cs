/*
 * A report whose layout can be loaded from an open stream or from a named file.
 */
using System;
using System.IO;

namespace Pellanex.Core.Reports
{
	#region Interfaces

	public interface IReport
	{
		void LoadLayout(Stream s);
		void LoadLayout(String filename);
	}

	#endregion Interfaces
}
