/*
 * Carries the current export stage and the current and total record counts, which the database
 * export passes as user state with each progress report.
 */
namespace TrueLastLogon.Exporting.Database
{
  public class DBExportProgress
  {
    public DBExportProgress()
    {  
    }

    public DBExportProgress(DBExportStatus exportStatus, int currentRecord, int totalRecords)
    {
      this.ExportStatus = exportStatus;
      this.CurrentRecord = currentRecord;
      this.TotalRecords = totalRecords;
    }

    public DBExportStatus ExportStatus { get; set; }

    public int CurrentRecord { get; set; }

    public int TotalRecords { get; set; }
  }
}
