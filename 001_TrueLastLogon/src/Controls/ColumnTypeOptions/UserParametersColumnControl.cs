/*
 * Picks the userParameters property a column reads in a drop-down of its enum members, loading
 * it from the column and saving it back. There is nothing to validate.
 */
using System;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  public class UserParametersColumnControl : DevExpress.XtraEditors.XtraUserControl, IColumnTypeOptionsControl
  {
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.LabelControl lblProperty;
    private DevExpress.XtraEditors.ComboBoxEdit cbProperty;

    public UserParametersColumnControl()
    {
      this.InitializeComponent();

      // One entry per enum member is added as a boxed value, so SelectedItem can be cast straight
      // back to UserParametersProperty.
      foreach (UserParametersProperty value in Enum.GetValues(typeof(UserParametersProperty)))
      {
        this.cbProperty.Properties.Items.Add(value);
      }
      // The first member is preselected so the cast in SetColumnTypeOptions has a value to unbox
      // before any column has been loaded.
      this.cbProperty.SelectedIndex = 0;
    }

    public void LoadColumnTypeOptions(Column column)
    {
      var userParametersColumn = column as UserParametersColumn;
      if (userParametersColumn != null)
      {
        // A column's Property is selected by equality with the matching boxed item in the list.
        this.cbProperty.SelectedItem = userParametersColumn.Property;
      }
    }

    public void SetColumnTypeOptions(Column column)
    {
      var userParametersColumn = column as UserParametersColumn;
      if (userParametersColumn != null)
      {
        userParametersColumn.Property = (UserParametersProperty)this.cbProperty.SelectedItem;
      }
    }

    public bool ValidateControls()
    {
      // The list cannot be typed into and starts with a selection, so there is nothing here to
      // check.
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserParametersColumnControl));
      this.lblProperty = new DevExpress.XtraEditors.LabelControl();
      this.cbProperty = new DevExpress.XtraEditors.ComboBoxEdit();
      ((System.ComponentModel.ISupportInitialize)(this.cbProperty.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblProperty
      // 
      resources.ApplyResources(this.lblProperty, "lblProperty");
      this.lblProperty.Name = "lblProperty";
      // 
      // cbProperty
      // 
      resources.ApplyResources(this.cbProperty, "cbProperty");
      this.cbProperty.Name = "cbProperty";
      this.cbProperty.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // UserParametersColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbProperty);
      this.Controls.Add(this.lblProperty);
      this.Name = "UserParametersColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.cbProperty.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
