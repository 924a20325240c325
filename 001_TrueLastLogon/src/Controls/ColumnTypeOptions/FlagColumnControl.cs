/*
 * Shows a flag column's bit mask in a spin editor and its negate setting in a check box, and
 * copies both back on save. There is nothing to validate.
 */
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public partial class FlagColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public FlagColumnControl()
    {
      this.InitializeComponent();
      
      // Widening the spin range to the full Int32 range lets any stored mask load and keeps the
      // later Convert.ToInt32 within range.
      this.numMask.Properties.MaxValue = int.MaxValue;
      this.numMask.Properties.MinValue = int.MinValue;
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var flagColumn = column as FlagColumn;
      if (flagColumn != null)
      {
        this.numMask.Value = flagColumn.Mask;
        this.cbNegate.Checked = flagColumn.Negate;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var flagColumn = column as FlagColumn;
      if (flagColumn != null)
      {
        flagColumn.Mask = System.Convert.ToInt32(this.numMask.Value);
        flagColumn.Negate = this.cbNegate.Checked;
      }
    }

    public bool ValidateControls()
    {
      return true;
    }
  }
}
