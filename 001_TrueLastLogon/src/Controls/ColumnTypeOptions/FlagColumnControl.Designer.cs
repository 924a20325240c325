namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  partial class FlagColumnControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FlagColumnControl));
      this.lblMask = new DevExpress.XtraEditors.LabelControl();
      this.numMask = new DevExpress.XtraEditors.SpinEdit();
      this.cbNegate = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.numMask.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbNegate.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // lblMask
      // 
      resources.ApplyResources(this.lblMask, "lblMask");
      this.lblMask.Name = "lblMask";
      // 
      // numMask
      // 
      resources.ApplyResources(this.numMask, "numMask");
      this.numMask.Name = "numMask";
      this.numMask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.numMask.Properties.IsFloatValue = false;
      this.numMask.Properties.Mask.EditMask = resources.GetString("numMask.Properties.Mask.EditMask");
      // 
      // cbNegate
      // 
      resources.ApplyResources(this.cbNegate, "cbNegate");
      this.cbNegate.Name = "cbNegate";
      this.cbNegate.Properties.Caption = resources.GetString("cbNegate.Properties.Caption");
      // 
      // FlagColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbNegate);
      this.Controls.Add(this.numMask);
      this.Controls.Add(this.lblMask);
      this.Name = "FlagColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.numMask.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cbNegate.Properties)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private DevExpress.XtraEditors.LabelControl lblMask;
    private DevExpress.XtraEditors.SpinEdit numMask;
    private DevExpress.XtraEditors.CheckEdit cbNegate;
  }
}
