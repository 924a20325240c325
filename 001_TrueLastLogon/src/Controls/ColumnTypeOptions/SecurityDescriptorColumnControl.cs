/*
 * Picks the calculation a security descriptor column makes in a drop-down of its enum members,
 * loading it from the column and saving it back. There is nothing to validate.
 */
using System;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public class SecurityDescriptorColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl lblCalculate;
    private DevExpress.XtraEditors.ComboBoxEdit cbCalculate;

    public SecurityDescriptorColumnControl()
    {
      this.InitializeComponent();

      // Every member of the enum is listed, in the order Enum.GetValues returns them, which is by
      // underlying value; the items are boxed enum values, not text.
      foreach (SecurityDescriptorCalculation value in Enum.GetValues(typeof(SecurityDescriptorCalculation)))
      {
        this.cbCalculate.Properties.Items.Add(value);
      }
      // Selecting the first member means SelectedItem holds a value even if LoadColumnTypeOptions
      // never sets one, which the unboxing cast in SetColumnTypeOptions relies on.
      this.cbCalculate.SelectedIndex = 0;
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var securityDescriptorColumn = column as SecurityDescriptorColumn;
      if (securityDescriptorColumn != null)
      {
        // The boxed enum value is matched against the list items by equality, so the entry for the
        // column's current calculation is selected.
        this.cbCalculate.SelectedItem = securityDescriptorColumn.Calculate;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var securityDescriptorColumn = column as SecurityDescriptorColumn;
      if (securityDescriptorColumn != null)
      {
        // The text editor is disabled, so SelectedItem can only be one of the listed members and
        // the cast back to the enum holds.
        securityDescriptorColumn.Calculate = (SecurityDescriptorCalculation)this.cbCalculate.SelectedItem;
      }
    }

    public bool ValidateControls()
    {
      return true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SecurityDescriptorColumnControl));
      this.lblCalculate = new DevExpress.XtraEditors.LabelControl();
      this.cbCalculate = new DevExpress.XtraEditors.ComboBoxEdit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCalculate.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblCalculate
      // 
      resources.ApplyResources(this.lblCalculate, "lblCalculate");
      this.lblCalculate.Name = "lblCalculate";
      // 
      // cbCalculate
      // 
      resources.ApplyResources(this.cbCalculate, "cbCalculate");
      this.cbCalculate.Name = "cbCalculate";
      this.cbCalculate.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // SecurityDescriptorColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbCalculate);
      this.Controls.Add(this.lblCalculate);
      this.Name = "SecurityDescriptorColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.cbCalculate.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
