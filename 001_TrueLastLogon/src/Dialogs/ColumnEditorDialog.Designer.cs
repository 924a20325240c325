namespace TrueLastLogon.Dialogs
{
    partial class ColumnEditorDialog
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColumnEditorDialog));
            this.gbIDType = new DevExpress.XtraEditors.GroupControl();
            this.txtHeaderText = new DevExpress.XtraEditors.TextEdit();
            this.lblHeaderText = new DevExpress.XtraEditors.LabelControl();
            this.txtID = new DevExpress.XtraEditors.TextEdit();
            this.lblID = new DevExpress.XtraEditors.LabelControl();
            this.cbType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txtLDAPProperty = new DevExpress.XtraEditors.TextEdit();
            this.lblType = new DevExpress.XtraEditors.LabelControl();
            this.lblLDAPProperty = new DevExpress.XtraEditors.LabelControl();
            this.gbDatabaseOptions = new DevExpress.XtraEditors.GroupControl();
            this.cbDBStringMax = new DevExpress.XtraEditors.CheckEdit();
            this.cbDBAllowNull = new DevExpress.XtraEditors.CheckEdit();
            this.lblDBNumberPrecision = new DevExpress.XtraEditors.LabelControl();
            this.numDBNumberPrecision = new DevExpress.XtraEditors.SpinEdit();
            this.lblDBStringSize = new DevExpress.XtraEditors.LabelControl();
            this.numDBStringSize = new DevExpress.XtraEditors.SpinEdit();
            this.txtDBColumnName = new DevExpress.XtraEditors.TextEdit();
            this.lblDBColumnName = new DevExpress.XtraEditors.LabelControl();
            this.cbExportToDB = new DevExpress.XtraEditors.CheckEdit();
            this.cbDBColumnType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lblDBColumnType = new DevExpress.XtraEditors.LabelControl();
            this.gbTypeOptions = new DevExpress.XtraEditors.GroupControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.gbIDType)).BeginInit();
            this.gbIDType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeaderText.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLDAPProperty.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDatabaseOptions)).BeginInit();
            this.gbDatabaseOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDBStringMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDBAllowNull.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDBNumberPrecision.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDBStringSize.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDBColumnName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportToDB.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDBColumnType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTypeOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // gbIDType
            // 
            this.gbIDType.Controls.Add(this.txtHeaderText);
            this.gbIDType.Controls.Add(this.lblHeaderText);
            this.gbIDType.Controls.Add(this.txtID);
            this.gbIDType.Controls.Add(this.lblID);
            this.gbIDType.Controls.Add(this.cbType);
            this.gbIDType.Controls.Add(this.txtLDAPProperty);
            this.gbIDType.Controls.Add(this.lblType);
            this.gbIDType.Controls.Add(this.lblLDAPProperty);
            resources.ApplyResources(this.gbIDType, "gbIDType");
            this.gbIDType.Name = "gbIDType";
            // 
            // txtHeaderText
            // 
            resources.ApplyResources(this.txtHeaderText, "txtHeaderText");
            this.txtHeaderText.Name = "txtHeaderText";
            // 
            // lblHeaderText
            // 
            resources.ApplyResources(this.lblHeaderText, "lblHeaderText");
            this.lblHeaderText.Name = "lblHeaderText";
            // 
            // txtID
            // 
            resources.ApplyResources(this.txtID, "txtID");
            this.txtID.Name = "txtID";
            // 
            // lblID
            // 
            resources.ApplyResources(this.lblID, "lblID");
            this.lblID.Name = "lblID";
            // 
            // cbType
            // 
            resources.ApplyResources(this.cbType, "cbType");
            this.cbType.Name = "cbType";
            this.cbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbType.Properties.Buttons"))))});
            this.cbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // txtLDAPProperty
            // 
            resources.ApplyResources(this.txtLDAPProperty, "txtLDAPProperty");
            this.txtLDAPProperty.Name = "txtLDAPProperty";
            this.txtLDAPProperty.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.txtLDAPProperty_EditValueChanging);
            this.txtLDAPProperty.Leave += new System.EventHandler(this.txtLDAPProperty_Leave);
            // 
            // lblType
            // 
            resources.ApplyResources(this.lblType, "lblType");
            this.lblType.Name = "lblType";
            // 
            // lblLDAPProperty
            // 
            resources.ApplyResources(this.lblLDAPProperty, "lblLDAPProperty");
            this.lblLDAPProperty.Name = "lblLDAPProperty";
            // 
            // gbDatabaseOptions
            // 
            this.gbDatabaseOptions.Controls.Add(this.cbDBStringMax);
            this.gbDatabaseOptions.Controls.Add(this.cbDBAllowNull);
            this.gbDatabaseOptions.Controls.Add(this.lblDBNumberPrecision);
            this.gbDatabaseOptions.Controls.Add(this.numDBNumberPrecision);
            this.gbDatabaseOptions.Controls.Add(this.lblDBStringSize);
            this.gbDatabaseOptions.Controls.Add(this.numDBStringSize);
            this.gbDatabaseOptions.Controls.Add(this.txtDBColumnName);
            this.gbDatabaseOptions.Controls.Add(this.lblDBColumnName);
            this.gbDatabaseOptions.Controls.Add(this.cbExportToDB);
            this.gbDatabaseOptions.Controls.Add(this.cbDBColumnType);
            this.gbDatabaseOptions.Controls.Add(this.lblDBColumnType);
            resources.ApplyResources(this.gbDatabaseOptions, "gbDatabaseOptions");
            this.gbDatabaseOptions.Name = "gbDatabaseOptions";
            // 
            // cbDBStringMax
            // 
            resources.ApplyResources(this.cbDBStringMax, "cbDBStringMax");
            this.cbDBStringMax.Name = "cbDBStringMax";
            this.cbDBStringMax.Properties.Caption = resources.GetString("cbDBStringMax.Properties.Caption");
            this.cbDBStringMax.CheckedChanged += new System.EventHandler(this.cbDBStringMax_CheckedChanged);
            // 
            // cbDBAllowNull
            // 
            resources.ApplyResources(this.cbDBAllowNull, "cbDBAllowNull");
            this.cbDBAllowNull.Name = "cbDBAllowNull";
            this.cbDBAllowNull.Properties.Caption = resources.GetString("cbDBAllowNull.Properties.Caption");
            // 
            // lblDBNumberPrecision
            // 
            resources.ApplyResources(this.lblDBNumberPrecision, "lblDBNumberPrecision");
            this.lblDBNumberPrecision.Name = "lblDBNumberPrecision";
            // 
            // numDBNumberPrecision
            // 
            resources.ApplyResources(this.numDBNumberPrecision, "numDBNumberPrecision");
            this.numDBNumberPrecision.Name = "numDBNumberPrecision";
            this.numDBNumberPrecision.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numDBNumberPrecision.Properties.IsFloatValue = false;
            this.numDBNumberPrecision.Properties.Mask.EditMask = resources.GetString("numDBNumberPrecision.Properties.Mask.EditMask");
            this.numDBNumberPrecision.Properties.MaxValue = new decimal(new int[] {
            38,
            0,
            0,
            0});
            this.numDBNumberPrecision.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblDBStringSize
            // 
            resources.ApplyResources(this.lblDBStringSize, "lblDBStringSize");
            this.lblDBStringSize.Name = "lblDBStringSize";
            // 
            // numDBStringSize
            // 
            resources.ApplyResources(this.numDBStringSize, "numDBStringSize");
            this.numDBStringSize.Name = "numDBStringSize";
            this.numDBStringSize.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.numDBStringSize.Properties.IsFloatValue = false;
            this.numDBStringSize.Properties.Mask.EditMask = resources.GetString("numDBStringSize.Properties.Mask.EditMask");
            this.numDBStringSize.Properties.MaxValue = new decimal(new int[] {
            8000,
            0,
            0,
            0});
            this.numDBStringSize.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // txtDBColumnName
            // 
            resources.ApplyResources(this.txtDBColumnName, "txtDBColumnName");
            this.txtDBColumnName.Name = "txtDBColumnName";
            // 
            // lblDBColumnName
            // 
            resources.ApplyResources(this.lblDBColumnName, "lblDBColumnName");
            this.lblDBColumnName.Name = "lblDBColumnName";
            // 
            // cbExportToDB
            // 
            resources.ApplyResources(this.cbExportToDB, "cbExportToDB");
            this.cbExportToDB.Name = "cbExportToDB";
            this.cbExportToDB.Properties.Caption = resources.GetString("cbExportToDB.Properties.Caption");
            // 
            // cbDBColumnType
            // 
            resources.ApplyResources(this.cbDBColumnType, "cbDBColumnType");
            this.cbDBColumnType.Name = "cbDBColumnType";
            this.cbDBColumnType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDBColumnType.Properties.Buttons"))))});
            this.cbDBColumnType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cbDBColumnType.SelectedIndexChanged += new System.EventHandler(this.cbDBColumnType_SelectedIndexChanged);
            // 
            // lblDBColumnType
            // 
            resources.ApplyResources(this.lblDBColumnType, "lblDBColumnType");
            this.lblDBColumnType.Name = "lblDBColumnType";
            // 
            // gbTypeOptions
            // 
            resources.ApplyResources(this.gbTypeOptions, "gbTypeOptions");
            this.gbTypeOptions.Name = "gbTypeOptions";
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
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // ColumnEditorDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbTypeOptions);
            this.Controls.Add(this.gbDatabaseOptions);
            this.Controls.Add(this.gbIDType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColumnEditorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ColumnEditor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbIDType)).EndInit();
            this.gbIDType.ResumeLayout(false);
            this.gbIDType.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtHeaderText.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtID.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtLDAPProperty.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbDatabaseOptions)).EndInit();
            this.gbDatabaseOptions.ResumeLayout(false);
            this.gbDatabaseOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDBStringMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDBAllowNull.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDBNumberPrecision.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDBStringSize.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDBColumnName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbExportToDB.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbDBColumnType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbTypeOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl gbIDType;
        private DevExpress.XtraEditors.ComboBoxEdit cbType;
        private DevExpress.XtraEditors.TextEdit txtLDAPProperty;
        private DevExpress.XtraEditors.LabelControl lblType;
        private DevExpress.XtraEditors.LabelControl lblLDAPProperty;
        private DevExpress.XtraEditors.TextEdit txtHeaderText;
        private DevExpress.XtraEditors.LabelControl lblHeaderText;
        private DevExpress.XtraEditors.TextEdit txtID;
        private DevExpress.XtraEditors.LabelControl lblID;
        private DevExpress.XtraEditors.GroupControl gbDatabaseOptions;
        private DevExpress.XtraEditors.ComboBoxEdit cbDBColumnType;
        private DevExpress.XtraEditors.LabelControl lblDBColumnType;
        private DevExpress.XtraEditors.CheckEdit cbExportToDB;
        private DevExpress.XtraEditors.TextEdit txtDBColumnName;
        private DevExpress.XtraEditors.LabelControl lblDBColumnName;
        private DevExpress.XtraEditors.GroupControl gbTypeOptions;
        private DevExpress.XtraEditors.LabelControl lblDBNumberPrecision;
        private DevExpress.XtraEditors.SpinEdit numDBNumberPrecision;
        private DevExpress.XtraEditors.LabelControl lblDBStringSize;
        private DevExpress.XtraEditors.SpinEdit numDBStringSize;
        private DevExpress.XtraEditors.CheckEdit cbDBAllowNull;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.CheckEdit cbDBStringMax;
    }
}
