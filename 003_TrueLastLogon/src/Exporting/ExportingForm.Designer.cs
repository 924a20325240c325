namespace TrueLastLogon.Exporting
{
  partial class ExportingForm
  {
    private System.ComponentModel.IContainer components;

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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportingForm));
      this.gridControl = new DevExpress.XtraGrid.GridControl();
      this.gvResults = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.defaultLookAndFeel = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
      this.printingSystem = new DevExpress.XtraPrinting.PrintingSystem(this.components);
      this.printableComponentLinkGrid = new DevExpress.XtraPrinting.PrintableComponentLink(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvResults)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.printableComponentLinkGrid.ImageCollection)).BeginInit();
      this.SuspendLayout();
      // 
      // gridControl
      // 
      this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridControl.Location = new System.Drawing.Point(0, 0);
      this.gridControl.MainView = this.gvResults;
      this.gridControl.Name = "gridControl";
      this.gridControl.Size = new System.Drawing.Size(642, 367);
      this.gridControl.TabIndex = 3;
      this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvResults});
      this.gridControl.Visible = false;
      // 
      // gvResults
      // 
      this.gvResults.GridControl = this.gridControl;
      this.gvResults.Name = "gvResults";
      this.gvResults.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
      this.gvResults.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
      this.gvResults.OptionsBehavior.AutoPopulateColumns = false;
      this.gvResults.OptionsBehavior.Editable = false;
      this.gvResults.OptionsBehavior.ReadOnly = true;
      this.gvResults.OptionsCustomization.AllowGroup = false;
      this.gvResults.OptionsPrint.AutoWidth = false;
      this.gvResults.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gvResults.OptionsView.ColumnAutoWidth = false;
      this.gvResults.OptionsView.EnableAppearanceEvenRow = true;
      this.gvResults.OptionsView.ShowAutoFilterRow = true;
      this.gvResults.OptionsView.ShowGroupPanel = false;
      this.gvResults.OptionsView.ShowIndicator = false;
      // 
      // defaultLookAndFeel
      // 
      this.defaultLookAndFeel.LookAndFeel.SkinName = "Blue";
      // 
      // printingSystem
      // 
      this.printingSystem.Links.AddRange(new object[] {
            this.printableComponentLinkGrid});
      // 
      // printableComponentLinkGrid
      // 
      this.printableComponentLinkGrid.Component = this.gridControl;
      this.printableComponentLinkGrid.ImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("printableComponentLink1.ImageCollection.ImageStream")));
      this.printableComponentLinkGrid.Landscape = true;
      this.printableComponentLinkGrid.PrintingSystem = this.printingSystem;
      this.printableComponentLinkGrid.PrintingSystemBase = this.printingSystem;
      // 
      // ExportingForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(642, 367);
      this.Controls.Add(this.gridControl);
      this.Name = "ExportingForm";
      this.Text = "PrintingForm";
      ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gvResults)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.printingSystem)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.printableComponentLinkGrid.ImageCollection)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private DevExpress.XtraGrid.GridControl gridControl;
    private DevExpress.XtraGrid.Views.Grid.GridView gvResults;
    private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel;
    private DevExpress.XtraPrinting.PrintingSystem printingSystem;
    private DevExpress.XtraPrinting.PrintableComponentLink printableComponentLinkGrid;
  }
}
