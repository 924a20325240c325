/*
 * Mirrors an integer column's non-replicated flag in one check box, loading it from the column and
 * saving it back. No input can fail validation.
 */
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public partial class IntegerColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public IntegerColumnControl()
    {
      this.InitializeComponent();
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var integerColumn = column as IntegerColumn;
      if (integerColumn != null)
      {
        this.cbNonReplicated.Checked = integerColumn.NonReplicated;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      // Non-integer columns fail the cast and are skipped without error.
      var integerColumn = column as IntegerColumn;
      if (integerColumn != null)
      {
        integerColumn.NonReplicated = this.cbNonReplicated.Checked;
      }
    }

    public bool ValidateControls()
    {
      return true;
    }
  }
}
