namespace TrueLastLogon.Dialogs
{
    partial class ColumnSelectorDialog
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnSelectorDialog));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.lblPreset = new DevExpress.XtraEditors.LabelControl();
            this.lblAllColumns = new DevExpress.XtraEditors.LabelControl();
            this.lblSelectedColumns = new DevExpress.XtraEditors.LabelControl();
            this.lbAllColumns = new DevExpress.XtraEditors.ListBoxControl();
            this.lbSelectedColumns = new DevExpress.XtraEditors.ListBoxControl();
            this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
            this.buttonImages = new DevExpress.Utils.ImageCollection(this.components);
            this.btnUnselect = new DevExpress.XtraEditors.SimpleButton();
            this.cbPresets = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnAddColumn = new DevExpress.XtraEditors.SimpleButton();
            this.btnImportColumns = new DevExpress.XtraEditors.SimpleButton();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.contextItemEdit = new DevExpress.XtraBars.BarButtonItem();
            this.contextItemDelete = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.menuItemEdit = new DevExpress.XtraBars.BarStaticItem();
            this.btnRenamePreset = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeletePreset = new DevExpress.XtraEditors.SimpleButton();
            this.btnSavePreset = new DevExpress.XtraEditors.SimpleButton();
            this.btnDown = new DevExpress.XtraEditors.SimpleButton();
            this.btnUp = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.lbAllColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectedColumns)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonImages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPresets.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblPreset
            // 
            resources.ApplyResources(this.lblPreset, "lblPreset");
            this.lblPreset.Name = "lblPreset";
            // 
            // lblAllColumns
            // 
            resources.ApplyResources(this.lblAllColumns, "lblAllColumns");
            this.lblAllColumns.Name = "lblAllColumns";
            // 
            // lblSelectedColumns
            // 
            resources.ApplyResources(this.lblSelectedColumns, "lblSelectedColumns");
            this.lblSelectedColumns.Name = "lblSelectedColumns";
            // 
            // lbAllColumns
            // 
            resources.ApplyResources(this.lbAllColumns, "lbAllColumns");
            this.lbAllColumns.Name = "lbAllColumns";
            this.barManager.SetPopupContextMenu(this.lbAllColumns, this.popupMenu);
            this.lbAllColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbAllColumns.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.lbAllColumns.SelectedValueChanged += new System.EventHandler(this.lbAllColumns_SelectedValueChanged);
            this.lbAllColumns.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDoubleClick);
            this.lbAllColumns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDown);
            // 
            // lbSelectedColumns
            // 
            resources.ApplyResources(this.lbSelectedColumns, "lbSelectedColumns");
            this.lbSelectedColumns.Name = "lbSelectedColumns";
            this.barManager.SetPopupContextMenu(this.lbSelectedColumns, this.popupMenu);
            this.lbSelectedColumns.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lbSelectedColumns.SelectedValueChanged += new System.EventHandler(this.lbSelectedColumns_SelectedValueChanged);
            this.lbSelectedColumns.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDoubleClick);
            this.lbSelectedColumns.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbColumns_MouseDown);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.ImageIndex = 0;
            this.btnSelect.ImageList = this.buttonImages;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // buttonImages
            // 
            this.buttonImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("buttonImages.ImageStream")));
            this.buttonImages.Images.SetKeyName(0, "right.png");
            this.buttonImages.Images.SetKeyName(1, "left.png");
            this.buttonImages.Images.SetKeyName(2, "up.png");
            this.buttonImages.Images.SetKeyName(3, "down.png");
            // 
            // btnUnselect
            // 
            resources.ApplyResources(this.btnUnselect, "btnUnselect");
            this.btnUnselect.ImageIndex = 1;
            this.btnUnselect.ImageList = this.buttonImages;
            this.btnUnselect.Name = "btnUnselect";
            this.btnUnselect.Click += new System.EventHandler(this.btnUnselect_Click);
            // 
            // cbPresets
            // 
            resources.ApplyResources(this.cbPresets, "cbPresets");
            this.cbPresets.Name = "cbPresets";
            this.cbPresets.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbPresets.Properties.Buttons"))))});
            this.cbPresets.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbPresets.SelectedIndexChanged += new System.EventHandler(this.cbPresets_SelectedIndexChanged);
            // 
            // btnAddColumn
            // 
            resources.ApplyResources(this.btnAddColumn, "btnAddColumn");
            this.btnAddColumn.Name = "btnAddColumn";
            this.btnAddColumn.Click += new System.EventHandler(this.btnAddColumn_Click);
            // 
            // btnImportColumns
            // 
            resources.ApplyResources(this.btnImportColumns, "btnImportColumns");
            this.btnImportColumns.Name = "btnImportColumns";
            this.btnImportColumns.Click += new System.EventHandler(this.btnImportColumns_Click);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.menuItemEdit,
            this.contextItemDelete,
            this.contextItemEdit});
            this.barManager.MaxItemId = 3;
            // 
            // popupMenu
            // 
            this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.contextItemEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.contextItemDelete)});
            this.popupMenu.Manager = this.barManager;
            this.popupMenu.Name = "popupMenu";
            this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
            // 
            // contextItemEdit
            // 
            resources.ApplyResources(this.contextItemEdit, "contextItemEdit");
            this.contextItemEdit.Id = 2;
            this.contextItemEdit.Name = "contextItemEdit";
            this.contextItemEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.contextItemEdit_ItemClick);
            // 
            // contextItemDelete
            // 
            resources.ApplyResources(this.contextItemDelete, "contextItemDelete");
            this.contextItemDelete.Id = 1;
            this.contextItemDelete.Name = "contextItemDelete";
            this.contextItemDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.contextItemDelete_ItemClick);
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
            // menuItemEdit
            // 
            resources.ApplyResources(this.menuItemEdit, "menuItemEdit");
            this.menuItemEdit.Id = 0;
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnRenamePreset
            // 
            resources.ApplyResources(this.btnRenamePreset, "btnRenamePreset");
            this.btnRenamePreset.Name = "btnRenamePreset";
            this.btnRenamePreset.Click += new System.EventHandler(this.btnRenamePreset_Click);
            // 
            // btnDeletePreset
            // 
            resources.ApplyResources(this.btnDeletePreset, "btnDeletePreset");
            this.btnDeletePreset.Name = "btnDeletePreset";
            this.btnDeletePreset.Click += new System.EventHandler(this.btnDeletePreset_Click);
            // 
            // btnSavePreset
            // 
            resources.ApplyResources(this.btnSavePreset, "btnSavePreset");
            this.btnSavePreset.Name = "btnSavePreset";
            this.btnSavePreset.Click += new System.EventHandler(this.btnSavePreset_Click);
            // 
            // btnDown
            // 
            resources.ApplyResources(this.btnDown, "btnDown");
            this.btnDown.ImageIndex = 3;
            this.btnDown.ImageList = this.buttonImages;
            this.btnDown.Name = "btnDown";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            resources.ApplyResources(this.btnUp, "btnUp");
            this.btnUp.ImageIndex = 2;
            this.btnUp.ImageList = this.buttonImages;
            this.btnUp.Name = "btnUp";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // ColumnSelectorDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.btnSavePreset);
            this.Controls.Add(this.btnDeletePreset);
            this.Controls.Add(this.btnRenamePreset);
            this.Controls.Add(this.btnImportColumns);
            this.Controls.Add(this.btnAddColumn);
            this.Controls.Add(this.cbPresets);
            this.Controls.Add(this.btnUnselect);
            this.Controls.Add(this.btnSelect);
            this.Controls.Add(this.lbSelectedColumns);
            this.Controls.Add(this.lbAllColumns);
            this.Controls.Add(this.lblSelectedColumns);
            this.Controls.Add(this.lblAllColumns);
            this.Controls.Add(this.lblPreset);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnSelectorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ColumnSelectorDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.lbAllColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lbSelectedColumns)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonImages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbPresets.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.LabelControl lblPreset;
        private DevExpress.XtraEditors.LabelControl lblAllColumns;
        private DevExpress.XtraEditors.LabelControl lblSelectedColumns;
        private DevExpress.XtraEditors.ListBoxControl lbAllColumns;
        private DevExpress.XtraEditors.ListBoxControl lbSelectedColumns;
        private DevExpress.XtraEditors.SimpleButton btnSelect;
        private DevExpress.XtraEditors.SimpleButton btnUnselect;
        private DevExpress.XtraEditors.ComboBoxEdit cbPresets;
        private DevExpress.XtraEditors.SimpleButton btnAddColumn;
        private DevExpress.XtraEditors.SimpleButton btnImportColumns;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarStaticItem menuItemEdit;
        private DevExpress.XtraBars.PopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem contextItemDelete;
        private DevExpress.XtraBars.BarButtonItem contextItemEdit;
        private DevExpress.XtraEditors.SimpleButton btnDeletePreset;
        private DevExpress.XtraEditors.SimpleButton btnRenamePreset;
        private DevExpress.XtraEditors.SimpleButton btnSavePreset;
        private DevExpress.XtraEditors.SimpleButton btnDown;
        private DevExpress.XtraEditors.SimpleButton btnUp;
        private DevExpress.Utils.ImageCollection buttonImages;
    }
}
