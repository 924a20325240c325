/*
 * Moves a multi-value column's separator, pattern and replacement between the column and three
 * text boxes, and checks that pattern and replacement are given as a pair. Call ValidateControls
 * before SetColumnTypeOptions so that a half-filled pair is never written.
 */
using System.Windows.Forms;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public partial class MultiValueColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public MultiValueColumnControl()
    {
      this.InitializeComponent();
    }

    public void LoadColumnTypeOptions(Column column)
    {
      // Any other column type fails the cast and leaves the panel unchanged.
      var multiValueColumn = column as MultiValueColumn;
      if (multiValueColumn != null)
      {
        this.txtSeparator.Text = multiValueColumn.Separator;
        this.txtRegexPattern.Text = multiValueColumn.RegexPattern;
        this.txtReplaceBy.Text = multiValueColumn.ReplaceBy;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var multiValueColumn = column as MultiValueColumn;
      if (multiValueColumn != null)
      {
        multiValueColumn.Separator = this.txtSeparator.Text;

        // An empty box keeps the column's current pattern instead of clearing it, while the
        // separator is always copied.
        if (this.txtRegexPattern.Text != string.Empty)
        {
          multiValueColumn.RegexPattern = this.txtRegexPattern.Text;
        }

        if (this.txtReplaceBy.Text != string.Empty)
        {
          multiValueColumn.ReplaceBy = this.txtReplaceBy.Text;
        }
      }
    }

    public bool ValidateControls()
    {
      // Clearing first removes markers left by an earlier failed check.
      this.errorProvider.ClearErrors();

      // Only the first failure is flagged. Pattern "x" with an empty replacement marks the
      // replacement box and returns false.
      if (this.txtRegexPattern.Text != string.Empty && this.txtReplaceBy.Text == string.Empty)
      {
        this.errorProvider.SetError(this.txtReplaceBy, Resources.ErrorNoReplacementString);
        return false;
      }
      if (this.txtRegexPattern.Text == string.Empty && this.txtReplaceBy.Text != string.Empty)
      {
        this.errorProvider.SetError(this.txtRegexPattern, Resources.ErrorNoRegexPattern);
        return false;
      }

      return true;
    }
  }
}
