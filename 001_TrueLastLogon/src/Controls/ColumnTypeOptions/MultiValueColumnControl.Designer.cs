namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  partial class MultiValueColumnControl
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiValueColumnControl));
      this.txtReplaceBy = new DevExpress.XtraEditors.TextEdit();
      this.lblReplaceBy = new DevExpress.XtraEditors.LabelControl();
      this.txtRegexPattern = new DevExpress.XtraEditors.TextEdit();
      this.lblRegexPattern = new DevExpress.XtraEditors.LabelControl();
      this.txtSeparator = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.txtReplaceBy.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRegexPattern.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSeparator.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // txtReplaceBy
      // 
      resources.ApplyResources(this.txtReplaceBy, "txtReplaceBy");
      this.txtReplaceBy.Name = "txtReplaceBy";
      // 
      // lblReplaceBy
      // 
      resources.ApplyResources(this.lblReplaceBy, "lblReplaceBy");
      this.lblReplaceBy.Name = "lblReplaceBy";
      // 
      // txtRegexPattern
      // 
      resources.ApplyResources(this.txtRegexPattern, "txtRegexPattern");
      this.txtRegexPattern.Name = "txtRegexPattern";
      // 
      // lblRegexPattern
      // 
      resources.ApplyResources(this.lblRegexPattern, "lblRegexPattern");
      this.lblRegexPattern.Name = "lblRegexPattern";
      // 
      // txtSeparator
      // 
      resources.ApplyResources(this.txtSeparator, "txtSeparator");
      this.txtSeparator.Name = "txtSeparator";
      // 
      // labelControl1
      // 
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // MultiValueColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.txtSeparator);
      this.Controls.Add(this.labelControl1);
      this.Controls.Add(this.txtReplaceBy);
      this.Controls.Add(this.lblReplaceBy);
      this.Controls.Add(this.txtRegexPattern);
      this.Controls.Add(this.lblRegexPattern);
      this.Name = "MultiValueColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.txtReplaceBy.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtRegexPattern.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtSeparator.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.TextEdit txtReplaceBy;
    private DevExpress.XtraEditors.LabelControl lblReplaceBy;
    private DevExpress.XtraEditors.TextEdit txtRegexPattern;
    private DevExpress.XtraEditors.LabelControl lblRegexPattern;
    private DevExpress.XtraEditors.TextEdit txtSeparator;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
  }
}
