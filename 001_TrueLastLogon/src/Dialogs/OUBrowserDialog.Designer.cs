namespace TrueLastLogon.Dialogs {
    partial class OUBrowserDialog {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OUBrowserDialog));
            this.lblSelectedOUs = new DevExpress.XtraEditors.LabelControl();
            this.lbSelectedOUs = new DevExpress.XtraEditors.ListBoxControl();
            this.tvOUs = new DevExpress.XtraTreeList.TreeList();
            this.colName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treelistImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bgWorkerRetrieveRootContainer = new System.ComponentModel.BackgroundWorker();
            this.cbShowGroups = new DevExpress.XtraEditors.CheckEdit();
            this.bgWorkerRetrieveChildContainers = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectedOUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvOUs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treelistImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowGroups.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectedOUs
            // 
            resources.ApplyResources(this.lblSelectedOUs, "lblSelectedOUs");
            this.lblSelectedOUs.Name = "lblSelectedOUs";
            // 
            // lbSelectedOUs
            // 
            resources.ApplyResources(this.lbSelectedOUs, "lbSelectedOUs");
            this.lbSelectedOUs.Name = "lbSelectedOUs";
            this.lbSelectedOUs.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // tvOUs
            // 
            resources.ApplyResources(this.tvOUs, "tvOUs");
            this.tvOUs.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colName});
            this.tvOUs.Name = "tvOUs";
            this.tvOUs.OptionsBehavior.Editable = false;
            this.tvOUs.OptionsView.ShowCheckBoxes = true;
            this.tvOUs.OptionsView.ShowColumns = false;
            this.tvOUs.OptionsView.ShowFocusedFrame = false;
            this.tvOUs.OptionsView.ShowHorzLines = false;
            this.tvOUs.OptionsView.ShowIndicator = false;
            this.tvOUs.OptionsView.ShowVertLines = false;
            this.tvOUs.StateImageList = this.treelistImages;
            this.tvOUs.BeforeCheckNode += new DevExpress.XtraTreeList.CheckNodeEventHandler(this.tvOUs_BeforeCheckNode);
            this.tvOUs.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.tvOUs_CustomDrawNodeCell);
            this.tvOUs.BeforeExpand += new DevExpress.XtraTreeList.BeforeExpandEventHandler(this.tvOUs_BeforeExpand);
            this.tvOUs.CustomDrawNodeCheckBox += new DevExpress.XtraTreeList.CustomDrawNodeCheckBoxEventHandler(this.tvOUs_CustomDrawNodeCheckBox);
            this.tvOUs.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.tvOUs_AfterCheckNode);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.Name = "colName";
            // 
            // treelistImages
            // 
            this.treelistImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("treelistImages.ImageStream")));
            this.treelistImages.Images.SetKeyName(0, "domain.ico");
            this.treelistImages.Images.SetKeyName(1, "group.ico");
            this.treelistImages.Images.SetKeyName(2, "container.ico");
            this.treelistImages.Images.SetKeyName(3, "hourglass.ico");
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // bgWorkerRetrieveRootContainer
            // 
            this.bgWorkerRetrieveRootContainer.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerRetrieveRootContainer_DoWork);
            this.bgWorkerRetrieveRootContainer.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerRetrieveRootContainer_RunWorkerCompleted);
            // 
            // cbShowGroups
            // 
            this.cbShowGroups.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", global::TrueLastLogon.Properties.Settings.Default, "ShowGroupsInOUBrowser", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.cbShowGroups.EditValue = global::TrueLastLogon.Properties.Settings.Default.ShowGroupsInOUBrowser;
            resources.ApplyResources(this.cbShowGroups, "cbShowGroups");
            this.cbShowGroups.Name = "cbShowGroups";
            this.cbShowGroups.Properties.Caption = resources.GetString("cbShowGroups.Properties.Caption");
            this.cbShowGroups.CheckedChanged += new System.EventHandler(this.cbShowGroups_CheckedChanged);
            // 
            // bgWorkerRetrieveChildContainers
            // 
            this.bgWorkerRetrieveChildContainers.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgWorkerRetrieveChildContainers_DoWork);
            this.bgWorkerRetrieveChildContainers.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgWorkerRetrieveChildContainers_RunWorkerCompleted);
            // 
            // OUBrowserDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.cbShowGroups);
            this.Controls.Add(this.lblSelectedOUs);
            this.Controls.Add(this.lbSelectedOUs);
            this.Controls.Add(this.tvOUs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OUBrowserDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OUBrowserDialog_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OUBrowserDialog_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectedOUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvOUs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treelistImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbShowGroups.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.LabelControl lblSelectedOUs;
        private DevExpress.XtraEditors.ListBoxControl lbSelectedOUs;
        private DevExpress.XtraTreeList.TreeList tvOUs;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private System.ComponentModel.BackgroundWorker bgWorkerRetrieveRootContainer;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colName;
        private DevExpress.Utils.ImageCollection treelistImages;
        private DevExpress.XtraEditors.CheckEdit cbShowGroups;
        private System.ComponentModel.BackgroundWorker bgWorkerRetrieveChildContainers;
    }
}
