/*
 * Mirrors a date column's non-replicated flag in one check box in both directions. Any other
 * column type is left untouched, and validation never fails.
 */
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public partial class DateColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public DateColumnControl()
    {
      this.InitializeComponent();
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var dateColumn = column as DateColumn;
      if (dateColumn != null)
      {
        this.cbNonReplicated.Checked = dateColumn.NonReplicated;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      // The as-cast yields null for other column types, which makes both Load and Set do nothing.
      var dateColumn = column as DateColumn;
      if (dateColumn != null)
      {
        dateColumn.NonReplicated = this.cbNonReplicated.Checked;
      }
    }

    public bool ValidateControls()
    {
      return true;
    }
  }
}
