namespace TrueLastLogon.Controls.ColumnTypeOptions
{
  partial class FileTimeColumnControl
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileTimeColumnControl));
      this.cbNonReplicated = new DevExpress.XtraEditors.CheckEdit();
      ((System.ComponentModel.ISupportInitialize)(this.cbNonReplicated.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // cbNonReplicated
      // 
      resources.ApplyResources(this.cbNonReplicated, "cbNonReplicated");
      this.cbNonReplicated.Name = "cbNonReplicated";
      this.cbNonReplicated.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
      // 
      // FileTimeColumnControl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbNonReplicated);
      this.Name = "FileTimeColumnControl";
      ((System.ComponentModel.ISupportInitialize)(this.cbNonReplicated.Properties)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraEditors.CheckEdit cbNonReplicated;
  }
}
