namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  partial class StringColumnControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringColumnControl));
      this.lblRegexPattern = new DevExpress.XtraEditors.LabelControl();
      this.txtRegexPattern = new DevExpress.XtraEditors.TextEdit();
      this.txtReplaceBy = new DevExpress.XtraEditors.TextEdit();
      this.lblReplaceBy = new DevExpress.XtraEditors.LabelControl();
      this.txtFormat = new DevExpress.XtraEditors.TextEdit();
      this.lblFormat = new DevExpress.XtraEditors.LabelControl();
      this.lblCharacterCasing = new DevExpress.XtraEditors.LabelControl();
      this.cbCharacterCasing = new DevExpress.XtraEditors.ComboBoxEdit();
      this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.txtRegexPattern.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReplaceBy.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFormat.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCharacterCasing.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
      this.SuspendLayout();
      // 
      // lblRegexPattern
      // 
      resources.ApplyResources(this.lblRegexPattern, "lblRegexPattern");
      this.lblRegexPattern.Name = "lblRegexPattern";
      // 
      // txtRegexPattern
      // 
      resources.ApplyResources(this.txtRegexPattern, "txtRegexPattern");
      this.txtRegexPattern.Name = "txtRegexPattern";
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
      // txtFormat
      // 
      resources.ApplyResources(this.txtFormat, "txtFormat");
      this.txtFormat.Name = "txtFormat";
      // 
      // lblFormat
      // 
      resources.ApplyResources(this.lblFormat, "lblFormat");
      this.lblFormat.Name = "lblFormat";
      // 
      // lblCharacterCasing
      // 
      resources.ApplyResources(this.lblCharacterCasing, "lblCharacterCasing");
      this.lblCharacterCasing.Name = "lblCharacterCasing";
      // 
      // cbCharacterCasing
      // 
      resources.ApplyResources(this.cbCharacterCasing, "cbCharacterCasing");
      this.cbCharacterCasing.Name = "cbCharacterCasing";
      this.cbCharacterCasing.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbCharacterCasing.Properties.Buttons"))))});
      this.cbCharacterCasing.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // errorProvider
      // 
      this.errorProvider.ContainerControl = this;
      // 
      // StringColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbCharacterCasing);
      this.Controls.Add(this.lblCharacterCasing);
      this.Controls.Add(this.txtFormat);
      this.Controls.Add(this.lblFormat);
      this.Controls.Add(this.txtReplaceBy);
      this.Controls.Add(this.lblReplaceBy);
      this.Controls.Add(this.txtRegexPattern);
      this.Controls.Add(this.lblRegexPattern);
      this.Name = "StringColumnControl";
      this.Load += new System.EventHandler(this.StringColumnControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.txtRegexPattern.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtReplaceBy.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtFormat.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbCharacterCasing.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.LabelControl lblRegexPattern;
    private DevExpress.XtraEditors.TextEdit txtRegexPattern;
    private DevExpress.XtraEditors.TextEdit txtReplaceBy;
    private DevExpress.XtraEditors.LabelControl lblReplaceBy;
    private DevExpress.XtraEditors.TextEdit txtFormat;
    private DevExpress.XtraEditors.LabelControl lblFormat;
    private DevExpress.XtraEditors.LabelControl lblCharacterCasing;
    private DevExpress.XtraEditors.ComboBoxEdit cbCharacterCasing;
    private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
  }
}
