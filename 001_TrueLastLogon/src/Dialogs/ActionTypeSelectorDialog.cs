/*
 * Lets the user choose which of eight account actions to run, and returns the choice as a Type in
 * ActionType. The constructor fills the combo with one ActionComboBoxItem per action type and
 * selects the first. Load then moves the selection to the item whose type equals the preset
 * ActionType, and leaves the first selected when none matches, for example when ActionType is
 * null. OK copies the selected item's type back and closes with DialogResult.OK, while Cancel
 * closes through its DialogResult without changing ActionType.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Properties;


namespace TrueLastLogon.Dialogs
{
    public class ActionTypeSelectorDialog : XtraForm
    {
        private IContainer components;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        private LabelControl lblAction;
        private ComboBoxEdit cbAction;

        #region Properties

        public Type ActionType
        {
            get;
            set;
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Items are shown in the order they are added here. Selecting index 0 makes Enable the
        /// default, so OK always has a selection.
        /// </summary>
        public ActionTypeSelectorDialog()
        {
            InitializeComponent();
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(EnableAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(DisableAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(DeleteAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(MoveAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(AddToGroupAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(RemoveFromGroupAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(RemoveFromAllGroupsAction)));
            cbAction.Properties.Items.Add(new ActionComboBoxItem(typeof(SetExpiryDateAction)));
            cbAction.SelectedIndex = 0;
        }

        #endregion

        private void ActionTypeSelectorDialog_Load(object sender, EventArgs e)
        {
            foreach (ActionComboBoxItem item in cbAction.Properties.Items)
            {
                if (item.ActionType == this.ActionType)
                    cbAction.SelectedItem = item;
            }
        }

        /// <summary>
        /// The cast holds because every item added is an ActionComboBoxItem and the editor hides
        /// its text box, so the user can only pick from the list.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.ActionType = ((ActionComboBoxItem)cbAction.SelectedItem).ActionType;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.lblAction = new LabelControl();
            this.cbAction = new ComboBoxEdit();
            ((ISupportInitialize)(this.cbAction.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnOK.Location = new Point(151, 35);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(232, 35);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lblAction
            // 
            this.lblAction.Location = new Point(12, 12);
            this.lblAction.Name = "lblAction";
            this.lblAction.Size = new Size(34, 13);
            this.lblAction.TabIndex = 0;
            this.lblAction.Text = "Action:";
            // 
            // cbAction
            // 
            this.cbAction.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cbAction.Location = new Point(52, 9);
            this.cbAction.Name = "cbAction";
            this.cbAction.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cbAction.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            this.cbAction.Size = new Size(255, 20);
            this.cbAction.TabIndex = 1;
            // 
            // ActionTypeSelectorDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(319, 70);
            this.Controls.Add(this.cbAction);
            this.Controls.Add(this.lblAction);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActionTypeSelectorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Action Type";
            this.Load += new EventHandler(this.ActionTypeSelectorDialog_Load);
            ((ISupportInitialize)(this.cbAction.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region ActionComboBoxItem

        /// <summary>
        /// Wraps an action Type so that the combo box, which displays each item's ToString, shows a
        /// localized description instead of the type name.
        /// </summary>
        private class ActionComboBoxItem
        {
            public Type ActionType
            {
                get;
                set;
            }

            public ActionComboBoxItem()
            {
            }

            public ActionComboBoxItem(Type actionType)
            {
                this.ActionType = actionType;
            }

            /// <summary>
            /// Maps each of the eight known types to its resource string. Any other type, or null,
            /// gives an empty string, so a type added to the list also needs a branch here to show
            /// a label.
            /// </summary>
            public override string ToString()
            {
                if (this.ActionType == typeof(EnableAction))
                    return Resources.ActionEnableDesc;
                if (this.ActionType == typeof(DisableAction))
                    return Resources.ActionDisableDesc;
                if (this.ActionType == typeof(DeleteAction))
                    return Resources.ActionDeleteDesc;
                if (this.ActionType == typeof(MoveAction))
                    return Resources.ActionMoveDesc;
                if (this.ActionType == typeof(AddToGroupAction))
                    return Resources.ActionAddToGroupDesc;
                if (this.ActionType == typeof(RemoveFromGroupAction))
                    return Resources.ActionRemoveFromGroupDesc;
                if (this.ActionType == typeof(RemoveFromAllGroupsAction))
                    return Resources.ActionRemoveFromAllGroupsDesc;
                if (this.ActionType == typeof(SetExpiryDateAction))
                    return Resources.ActionSetExpiryDateDesc;
                return String.Empty;
            }
        }

        #endregion

    }
}
