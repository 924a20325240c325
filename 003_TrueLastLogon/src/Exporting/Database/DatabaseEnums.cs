/*
 * Declares the database export enumerations: the column types that columns map to, the progress
 * stages of an export, and what to do with an existing table.
 */
using System;

namespace TrueLastLogon.Exporting.Database
{
	#region DBColumnType
	/// <summary>
	/// Database column type
	/// </summary>
	public enum DBColumnType
	{
		String,
		/// <summary>
		/// PropertyCountColumn maps its Int32 value to Number, and SecurityDescriptorColumn maps
		/// its Boolean value to Boolean.
		/// </summary>
		Number,
		DateTime,
		Boolean
	}
	#endregion
	
	#region DBExportStatus
	/// <summary>
	/// DB Export status which is used to inform the Progress Form of what is currently being done
	/// </summary>
	public enum DBExportStatus
	{
		Starting,
		ConnectingToDB,
		DroppingTable,
		CreatingTable,
		TruncatingTable,
		InsertingRecords,
		Completed
	}
	#endregion
	
	#region DBTableAction
	/// <summary>
	/// Actions which can be performed if table name specified already exits
	/// </summary>
	public enum DBTableAction
	{
		None,
		Truncate,
		Create,
		DropAndRecreate
	}
	#endregion
}
