/*
 * A GuidColumn has no options of its own, so this panel is empty: nothing is loaded, set or
 * validated.
 */
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public class GuidColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public void LoadColumnTypeOptions(Column column)
    {
    }

    public void SetColumnTypeOptions(Column column)
    {
    }

    public bool ValidateControls()
    {
      return true;
    }
  }
}
