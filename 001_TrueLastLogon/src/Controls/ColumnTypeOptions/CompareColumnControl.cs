/*
 * Edits a compare column's comparison string and its negate setting. The comparison string is
 * required.
 */
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  /// <summary>
  /// LoadColumnTypeOptions copies a CompareColumn's values into the text box and check box, and
  /// SetColumnTypeOptions copies them back; given any other column type, both leave everything as
  /// it is.
  /// </summary>
  public class CompareColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl lblCompareTo;
    private DevExpress.XtraEditors.TextEdit txtCompareTo;
    private DevExpress.XtraEditors.CheckEdit cbNegate;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;

    public CompareColumnControl()
    {
      this.InitializeComponent();
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var compareColumn = column as CompareColumn;
      if (compareColumn != null)
      {
        this.txtCompareTo.Text = compareColumn.CompareTo;
        this.cbNegate.Checked = compareColumn.Negate;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var compareColumn = column as CompareColumn;
      if (compareColumn != null)
      {
        compareColumn.CompareTo = this.txtCompareTo.Text;
        compareColumn.Negate = this.cbNegate.Checked;
      }
    }

    public bool ValidateControls()
    {
      // Old errors are cleared first, so a message from an earlier failed check does not stay once
      // the text is filled in.
      this.errorProvider.ClearErrors();

      // Only a truly empty string fails: there is no Trim, so a string of spaces passes and is
      // saved as it stands.
      if (this.txtCompareTo.Text == string.Empty)
      {
        this.errorProvider.SetError(this.txtCompareTo, Resources.ErrorNoCompareString);
        return false;
      }

      return true;
    }

    protected override void Dispose(bool disposing)
    {
      // components holds the error provider, so disposing it here disposes the provider too.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompareColumnControl));
      this.lblCompareTo = new DevExpress.XtraEditors.LabelControl();
      this.txtCompareTo = new DevExpress.XtraEditors.TextEdit();
      this.cbNegate = new DevExpress.XtraEditors.CheckEdit();
      this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.txtCompareTo.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbNegate.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCompareTo
      // 
      resources.ApplyResources(this.lblCompareTo, "lblCompareTo");
      this.lblCompareTo.Name = "lblCompareTo";
      // 
      // txtCompareTo
      // 
      resources.ApplyResources(this.txtCompareTo, "txtCompareTo");
      this.txtCompareTo.Name = "txtCompareTo";
      // 
      // cbNegate
      // 
      resources.ApplyResources(this.cbNegate, "cbNegate");
      this.cbNegate.Name = "cbNegate";
      this.cbNegate.Properties.Caption = resources.GetString("cbNegate.Properties.Caption");
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // CompareColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbNegate);
      this.Controls.Add(this.txtCompareTo);
      this.Controls.Add(this.lblCompareTo);
      this.Name = "CompareColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.txtCompareTo.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbNegate.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
