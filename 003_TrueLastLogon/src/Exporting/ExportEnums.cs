/*
 * Declares the export choices: the target format, the text encoding for CSV files and how a file
 * is delivered.
 */
using System;

namespace TrueLastLogon.Exporting
{
	#region ExportFormat
	/// <summary>
	/// Supported export file format
	/// </summary>
	public enum ExportFormat
	{
		CSV,
		XLS,
		XLSX,
		PDF,
		Database
	}
	#endregion
	
	#region FileEncoding
	/// <summary>
	/// File Encoding (FOR CSV ONLY)
	/// </summary>
	public enum FileEncoding
	{
		ASCII,
		Unicode,
		UTF8
	}
	#endregion
	
	#region FileExportOption
	/// <summary>
	/// Flags for export option
	/// </summary>
	[Flags]
	public enum FileExportOption
	{
		/// <summary>
		/// These are flags, so SaveToFile | Email gives 3 and holds both options.
		/// </summary>
		SaveToFile = 1,
		Email = 2
	}
	#endregion
}
