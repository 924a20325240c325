/*
 * Asks for the date an account expires on and returns it in SelectedDate. Load shows the last date
 * chosen, or today the first time; OK keeps the date part of the editor's value, Cancel leaves
 * SelectedDate as it was.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace TrueLastLogon.Dialogs
{
    public class ExpiryDateSelectorDialog : XtraForm
    {
        private IContainer components;
        private LabelControl lblExpiryDate;
        private DateEdit deExpiryDate;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;

        /// <summary>
        /// Set before showing the dialog to preset the editor; DateTime.MinValue, the default,
        /// means no date yet. After OK it holds the chosen day.
        /// </summary>
        public DateTime SelectedDate { get; set; }

        public ExpiryDateSelectorDialog()
        {
            InitializeComponent();
        }

        private void ExpiryDateSelectorDialog_Load(object sender, EventArgs e)
        {
            // An unset SelectedDate is DateTime.MinValue, so the first showing starts at today
            // instead of the minimum date.
            deExpiryDate.DateTime = SelectedDate == DateTime.MinValue ? DateTime.Today : SelectedDate;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Date drops the time of day, so a value at 15:30 is returned as midnight of that same
            // day.
            SelectedDate = deExpiryDate.DateTime.Date;
            // Cancel closes through the button's own DialogResult and never reaches this handler,
            // so SelectedDate keeps its old value.
            DialogResult = DialogResult.OK;
            Close();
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
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ExpiryDateSelectorDialog));
            lblExpiryDate = new LabelControl();
            deExpiryDate = new DateEdit();
            btnCancel = new SimpleButton();
            btnOK = new SimpleButton();
            ((ISupportInitialize)(deExpiryDate.Properties)).BeginInit();
            SuspendLayout();
            // 
            // lblExpiryDate
            // 
            resources.ApplyResources(lblExpiryDate, "lblExpiryDate");
            lblExpiryDate.Name = "lblExpiryDate";
            // 
            // deExpiryDate
            // 
            resources.ApplyResources(deExpiryDate, "deExpiryDate");
            deExpiryDate.Name = "deExpiryDate";
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Name = "btnCancel";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.Name = "btnOK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // ExpiryDateSelectorDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(deExpiryDate);
            Controls.Add(lblExpiryDate);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ExpiryDateSelectorDialog";
            ShowIcon = false;
            ShowInTaskbar = false;
            Load += new EventHandler(ExpiryDateSelectorDialog_Load);
            ((ISupportInitialize)(deExpiryDate.Properties)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
