/*
 * Mirrors a file-time column's non-replicated flag in one check box, loading it and saving it
 * back. Other column types are ignored.
 */
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public partial class FileTimeColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public FileTimeColumnControl()
    {
      this.InitializeComponent();
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var fileTimeColumn = column as FileTimeColumn;
      if (fileTimeColumn != null)
      {
        this.cbNonReplicated.Checked = fileTimeColumn.NonReplicated;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var fileTimeColumn = column as FileTimeColumn;
      if (fileTimeColumn != null)
      {
        fileTimeColumn.NonReplicated = this.cbNonReplicated.Checked;
      }
    }

    /// <summary>
    /// Always true, since a check box has no invalid state.
    /// </summary>
    public bool ValidateControls()
    {
      return true;
    }
  }
}
