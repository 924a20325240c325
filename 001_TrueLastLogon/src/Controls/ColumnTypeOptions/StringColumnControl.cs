/*
 * Edits a string column's pattern, replacement, format and letter casing. The casing combo box is
 * filled only when the Load event runs InitControls, so LoadColumnTypeOptions and
 * SetColumnTypeOptions rely on Load having fired first. Before that, the casing loop finds no
 * items and Set has no selected item to read. ValidateControls requires pattern and replacement to
 * be given together.
 */
using System;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public partial class StringColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    public StringColumnControl()
    {
      this.InitializeComponent();
    }


    private void StringColumnControl_Load(object sender, EventArgs e)
    {
      this.InitControls();
    }

    private void InitControls()
    {
      // This order makes index 0 the Normal item, which is the default selection below.
      this.cbCharacterCasing.Properties.Items.Add(new CharacterCasingComboBoxItem(CharacterCasing.Normal));
      this.cbCharacterCasing.Properties.Items.Add(new CharacterCasingComboBoxItem(CharacterCasing.Upper));
      this.cbCharacterCasing.Properties.Items.Add(new CharacterCasingComboBoxItem(CharacterCasing.Lower));
      this.cbCharacterCasing.SelectedIndex = 0;
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var stringColumn = column as StringColumn;
      if (stringColumn != null)
      {
        this.txtRegexPattern.Text = stringColumn.RegexPattern;
        this.txtReplaceBy.Text = stringColumn.ReplaceBy;
        this.txtFormat.Text = stringColumn.Format;
        // Items are matched by enum value because each one is a separate wrapper object. A casing
        // with no matching item leaves the current selection as it is.
        foreach (CharacterCasingComboBoxItem item in this.cbCharacterCasing.Properties.Items)
        {
          if (item.CharacterCasing == stringColumn.CharacterCasing)
          {
            this.cbCharacterCasing.SelectedItem = item;
            break;
          }
        }
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var stringColumn = column as StringColumn;
      if (stringColumn != null)
      {
        // An empty pattern, replacement or format box keeps the column's current value rather than
        // clearing it.
        if (this.txtRegexPattern.Text != string.Empty)
        {
          stringColumn.RegexPattern = this.txtRegexPattern.Text;
        }

        if (this.txtReplaceBy.Text != string.Empty)
        {
          stringColumn.ReplaceBy = this.txtReplaceBy.Text;
        }

        if (this.txtFormat.Text != string.Empty)
        {
          stringColumn.Format = this.txtFormat.Text;
        }

        // Casing is always written. The text editor is disabled, so the selection is one of the
        // wrapper items and never typed text.
        stringColumn.CharacterCasing = ((CharacterCasingComboBoxItem)this.cbCharacterCasing.SelectedItem).CharacterCasing;
      }
    }

    public bool ValidateControls()
    {
      this.errorProvider.ClearErrors();

      // The box left empty gets the error, and only the first failure is reported.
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

    #region Nested Types
    /// <summary>
    /// Wraps a casing value so the combo box shows localized text from ToString while the code
    /// reads the enum back.
    /// </summary>
    private class CharacterCasingComboBoxItem
    {
      public CharacterCasing CharacterCasing { get; private set; }

      public override string ToString()
      {
        switch (this.CharacterCasing)
        {
          case CharacterCasing.Normal:
            return Resources.CharacterCasingNormal;

          case CharacterCasing.Upper:
            return Resources.CharacterCasingUpper;

          case CharacterCasing.Lower:
            return Resources.CharacterCasingLower;

          // Values other than the three listed ones display as blank.
          default:
            return string.Empty;
        }
      }

      public CharacterCasingComboBoxItem(CharacterCasing characterCasing)
      {
        this.CharacterCasing = characterCasing;
      }
    }
    #endregion
  }
}
