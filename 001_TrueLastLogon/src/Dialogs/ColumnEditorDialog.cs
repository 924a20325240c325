/*
 * Lets the user edit one column definition and checks it against the other columns in
 * _columnsSettings. On Load, the type and DB-type lists are filled, then the current Column is
 * copied into the controls. Picking a column type swaps a type-specific options control into
 * gbTypeOptions and preselects a default DB type, and that choice switches the size, max and
 * precision editors on or off. Typing an LDAP property fills in the ID, header text and DB column
 * name, and leaving that field makes them unique by adding a number. OK checks the fields in a
 * fixed order and only on success builds a new Column from the form, stores it in Column and
 * closes with DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Controls.ColumnTypeOptions;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public partial class ColumnEditorDialog : XtraForm
    {
        /// <summary>
        /// Columns that already exist, read here only to check or suggest unique IDs, header texts
        /// and DB column names; this dialog never changes them.
        /// </summary>
        private readonly ColumnsSettings _columnsSettings;
        /// <summary>
        /// Chooses whether the uniqueness checks skip the column being edited (Edit) or compare
        /// against every existing column (Add).
        /// </summary>
        private readonly FormMode _formMode;

        public enum FormMode
        {
            Add,
            Edit
        }

        /// <summary>
        /// Column starts as a new StringColumn so that Add mode has something to show on Load;
        /// callers editing a column assign Column before the form loads.
        /// </summary>
        public ColumnEditorDialog(ColumnsSettings columnsSettings, FormMode formMode)
        {
            InitializeComponent();
            _columnsSettings = columnsSettings;
            _formMode = formMode;
            Column = new StringColumn();
        }

        /// <summary>
        /// In Edit mode, the duplicate checks in btnOK_Click skip the edited column by reference (c
        /// != Column), so this must be the same instance held in _columnsSettings.Columns, or the
        /// column clashes with itself. On OK it is replaced by a newly built object, so callers
        /// must read the result from here.
        /// </summary>
        public Column Column { get; set; }

        /// <summary>
        /// The order matters: SetFormFromColumn looks up combo items and reads
        /// gbTypeOptions.Controls[0], which exist only after InitControls has filled the lists and
        /// selected a type.
        /// </summary>
        private void ColumnEditor_Load(object sender, EventArgs e)
        {
            InitControls();
            SetFormFromColumn(Column);
        }

        private void InitControls()
        {
            // This sets the order shown in the list. GetColumnFromForm,
            // cbType_SelectedIndexChanged and ColumnTypeComboBoxItem.ToString each map the types
            // on their own, so a new column type needs an entry in all four places.
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(StringColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(IntegerColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(DateColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(FileTimeColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(FlagColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(MultiValueColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(CompareColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(EnumColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(PropertyCountColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(SecurityDescriptorColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(BinaryColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(UserParametersColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(GuidColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(SidColumn)));
            cbType.Properties.Items.Add(new ColumnTypeComboBoxItem(typeof(LastAuthenticatedDCColumn)));
            // Selecting index 0 raises cbType_SelectedIndexChanged, which places the StringColumn
            // options control. Its search for a default DB type finds nothing yet, because those
            // items are only added below.
            cbType.SelectedIndex = 0;

            cbDBColumnType.Properties.Items.Add(new DBColumnTypeComboBoxItem(DBColumnType.String));
            cbDBColumnType.Properties.Items.Add(new DBColumnTypeComboBoxItem(DBColumnType.Number));
            cbDBColumnType.Properties.Items.Add(new DBColumnTypeComboBoxItem(DBColumnType.DateTime));
            cbDBColumnType.Properties.Items.Add(new DBColumnTypeComboBoxItem(DBColumnType.Boolean));
            // This raises cbDBColumnType_SelectedIndexChanged, which sets the enabled state of the
            // String editors before any column is loaded.
            cbDBColumnType.SelectedIndex = 0;

            // These defaults only hold until SetFormFromColumn replaces them with the column's own
            // values.
            numDBStringSize.Value = Column.DEFAULT_STRING_SIZE;
            numDBNumberPrecision.Value = Column.DEFAULT_NUMBER_PRECISION;
        }

        /// <summary>
        /// Selecting the type raises cbType_SelectedIndexChanged, which rebuilds the options
        /// control and resets the DB type to that type's default. For this reason the type options
        /// and the DB settings are loaded only after the type is set, so the column's stored values
        /// win.
        /// </summary>
        private void SetFormFromColumn(Column column)
        {
            txtLDAPProperty.Text = column.LDAPProperty;
            txtID.Text = column.ID;
            txtHeaderText.Text = column.HeaderText;

            // If no item matches the column's type, the earlier selection stays and so does its
            // options control.
            foreach (ColumnTypeComboBoxItem item in cbType.Properties.Items)
            {
                if (item.ColumnType == column.GetType())
                {
                    cbType.SelectedItem = item;
                    break;
                }
            }

            // This assumes gbTypeOptions holds exactly one control and that it implements
            // IColumnTypeOptionsControl, as cbType_SelectedIndexChanged arranges for every listed
            // type.
            var typeOptionsControl = (IColumnTypeOptionsControl)gbTypeOptions.Controls[0];
            typeOptionsControl.LoadColumnTypeOptions(column);

            cbExportToDB.Checked = column.ExportToDB;
            txtDBColumnName.Text = column.DBColumnName;
            foreach (DBColumnTypeComboBoxItem item in cbDBColumnType.Properties.Items)
            {
                if (item.DBColumnType == column.DBType)
                {
                    cbDBColumnType.SelectedItem = item;
                    break;
                }
            }
            // A stored size of -1 marks maximum length, and the Max box is set from it. Setting
            // Checked raises cbDBStringMax_CheckedChanged, which disables the size editor.
            numDBStringSize.Value = column.DBStringSize;
            cbDBStringMax.Checked = numDBStringSize.Value == -1;
            numDBNumberPrecision.Value = column.DBNumberPrecision;
            cbDBAllowNull.Checked = column.DBAllowsNull;
        }

        /// <summary>
        /// Always builds a new instance of the selected type instead of changing Column. A type not
        /// listed falls back to the base Column.
        /// </summary>
        private Column GetColumnFromForm()
        {
            var type = ((ColumnTypeComboBoxItem) cbType.SelectedItem).ColumnType;
            Column column;
            if (type == typeof (StringColumn))
            {
                column = new StringColumn();
            }
            else if (type == typeof (IntegerColumn))
            {
                column = new IntegerColumn();
            }
            else if (type == typeof (DateColumn))
            {
                column = new DateColumn();
            }
            else if (type == typeof (FileTimeColumn))
            {
                column = new FileTimeColumn();
            }
            else if (type == typeof (FlagColumn))
            {
                column = new FlagColumn();
            }
            else if (type == typeof (MultiValueColumn))
            {
                column = new MultiValueColumn();
            }
            else if (type == typeof (CompareColumn))
            {
                column = new CompareColumn();
            }
            else if (type == typeof (EnumColumn))
            {
                column = new EnumColumn();
            }
            else if (type == typeof (PropertyCountColumn))
            {
                column = new PropertyCountColumn();
            }
            else if (type == typeof (SecurityDescriptorColumn))
            {
                column = new SecurityDescriptorColumn();
            }
            else if (type == typeof (BinaryColumn))
            {
                column = new BinaryColumn();
            }
            else if (type == typeof (UserParametersColumn))
            {
                column = new UserParametersColumn();
            }
            else if (type == typeof (GuidColumn))
            {
                column = new GuidColumn();
            }
            else if (type == typeof (SidColumn))
            {
                column = new SidColumn();
            }
            else if (type == typeof (LastAuthenticatedDCColumn))
            {
                column = new LastAuthenticatedDCColumn();
            }
            else
            {
                column = new Column();
            }

            // these 2 lines must come after new Column is created (above)
            var typeOptionsControl = (IColumnTypeOptionsControl) gbTypeOptions.Controls[0];
            typeOptionsControl.SetColumnTypeOptions(column);

            // All text values are stored trimmed, matching the trimmed comparisons used in the
            // checks.
            column.LDAPProperty = txtLDAPProperty.Text.Trim();
            column.ID = txtID.Text.Trim();
            column.HeaderText = txtHeaderText.Text.Trim();

            column.ExportToDB = cbExportToDB.Checked;
            column.DBColumnName = txtDBColumnName.Text.Trim();
            column.DBType = ((DBColumnTypeComboBoxItem) cbDBColumnType.SelectedItem).DBColumnType;
            // Only enabled editors are read. For example, with DB type Number the size editor is
            // disabled, so DBStringSize keeps the value the new object starts with.
            if (numDBStringSize.Enabled)
            {
                column.DBStringSize = Convert.ToInt32(numDBStringSize.Value);
            }
            if (numDBNumberPrecision.Enabled)
            {
                column.DBNumberPrecision = Convert.ToInt32(numDBNumberPrecision.Value);
            }
            // This does not look at the DB type, so a checked Max box sets -1 whatever type is
            // selected.
            if (cbDBStringMax.Checked)
            {
                column.DBStringSize = -1;
            }
            column.DBAllowsNull = cbDBAllowNull.Checked;

            return column;
        }

        /// <summary>
        /// Copies the LDAP property into the ID, header and DB name fields on every change, which
        /// overwrites anything typed there. txtLDAPProperty_Leave later turns them into unique
        /// names.
        /// </summary>
        private void txtLDAPProperty_EditValueChanging(object sender, ChangingEventArgs e)
        {
            txtID.Text = txtHeaderText.Text = txtDBColumnName.Text = txtLDAPProperty.Text.Trim();
        }

        /// <summary>
        /// Collects the names already taken. In Edit mode, entries equal to the edited column's
        /// stored value (case and surrounding spaces ignored) are left out, so the column's own
        /// names are not counted as taken. The comparison uses Column's stored values, not the
        /// current text boxes.
        /// </summary>
        private void txtLDAPProperty_Leave(object sender, EventArgs e)
        {
            var idStrings = _columnsSettings.Columns
                .Where(c => _formMode != FormMode.Edit || (c.ID.Trim().ToUpper() != Column.ID.Trim().ToUpper()))
                .Select(c => c.ID).ToList();

            var headerTextStrings = _columnsSettings.Columns
                .Where(c => _formMode != FormMode.Edit || (c.HeaderText.Trim().ToUpper() != Column.HeaderText.Trim().ToUpper()))
                .Select(c => c.HeaderText ?? string.Empty).ToList();

            var dbColumnNameStrings = _columnsSettings.Columns
                .Where(c => _formMode != FormMode.Edit || (c.DBColumnName.Trim().ToUpper() != Column.DBColumnName.Trim().ToUpper()))
                .Select(c => c.DBColumnName ?? string.Empty).ToList();

            // For example, property "mail" with an existing ID "Mail" gives ID "mail1", while the
            // header and DB name stay "mail" if no column uses them.
            var defaultString = txtLDAPProperty.Text.Trim();

            txtID.Text = AppendNumberToString(defaultString, idStrings);

            txtHeaderText.Text = AppendNumberToString(defaultString, headerTextStrings);

            txtDBColumnName.Text = AppendNumberToString(defaultString, dbColumnNameStrings);            
        }

        /// <summary>
        /// Compares while ignoring case and surrounding spaces. If str is free it comes back
        /// unchanged; otherwise numbers from 1 upward are added until one is free. For example,
        /// with existing ["MAIL", "mail1"], "mail" becomes "mail2". The loop always ends because
        /// the list is finite.
        /// </summary>
        private static string AppendNumberToString(string str, List<string> existingStrings)
        {
            if (!existingStrings.Exists(s => s.ToUpper().Trim() == str.ToUpper().Trim()))
            {
                return str;
            }

            var i = 1;
            while (true)
            {
                var newStr = string.Format("{0}{1}", str, i);
                if (!existingStrings.Exists(s => s.ToUpper().Trim() == newStr.Trim().ToUpper()))
                {
                    return newStr;
                }
                i++;
            }
        }

        /// <summary>
        /// The combo box shows each item's ToString, so this wrapper turns a column Type into its
        /// display name and still lets code read back the Type. An unknown type displays as an
        /// empty string.
        /// </summary>
        private class ColumnTypeComboBoxItem
        {
            public ColumnTypeComboBoxItem(Type columnType)
            {
                ColumnType = columnType;
            }

            public Type ColumnType { get; private set; }

            public override string ToString()
            {
                if (ColumnType == typeof (StringColumn))
                {
                    return Resources.ColumnTypeString;
                }
                if (ColumnType == typeof (IntegerColumn))
                {
                    return Resources.ColumnTypeInteger;
                }
                if (ColumnType == typeof (DateColumn))
                {
                    return Resources.ColumnTypeDate;
                }
                if (ColumnType == typeof (FileTimeColumn))
                {
                    return Resources.ColumnTypeFileTime;
                }
                if (ColumnType == typeof (FlagColumn))
                {
                    return Resources.ColumnTypeFlag;
                }
                if (ColumnType == typeof (MultiValueColumn))
                {
                    return Resources.ColumnTypeMultiValue;
                }
                if (ColumnType == typeof(CompareColumn))
                {
                    return Resources.ColumnTypeCompare;
                }
                if (ColumnType == typeof(EnumColumn))
                {
                    return Resources.ColumnTypeEnumeration;
                }
                if (ColumnType == typeof(PropertyCountColumn))
                {
                    return Resources.ColumnTypePropertyCount;
                }
                if (ColumnType == typeof(SecurityDescriptorColumn))
                {
                    return Resources.ColumnTypeSecurityDescriptor;
                }
                if (ColumnType == typeof(BinaryColumn))
                {
                    return Resources.ColumnTypeBinary;
                }
                if (ColumnType == typeof(UserParametersColumn))
                {
                    return Resources.ColumnTypeUserParameters;
                }
                if (ColumnType == typeof(GuidColumn))
                {
                    return Resources.ColumnTypeGuid;
                }
                if (ColumnType == typeof(SidColumn))
                {
                    return Resources.ColumnTypeSid;
                }
                if (ColumnType == typeof(LastAuthenticatedDCColumn))
                {
                    return Resources.ColumnTypeLastAuthenticatedDC;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Wraps a DBColumnType the same way, giving its display name through ToString and the enum
        /// value through DBColumnType.
        /// </summary>
        private class DBColumnTypeComboBoxItem
        {
            public DBColumnTypeComboBoxItem(DBColumnType dbColumnType)
            {
                DBColumnType = dbColumnType;
            }

            public DBColumnType DBColumnType { get; private set; }

            public override string ToString()
            {
                switch (DBColumnType)
                {
                    case DBColumnType.String:
                        return Resources.DBColumnTypeString;
                    case DBColumnType.Number:
                        return Resources.DBColumnTypeNumber;
                    case DBColumnType.DateTime:
                        return Resources.DBColumnTypeDateTime;
                    case DBColumnType.Boolean:
                        return Resources.DBColumnTypeBoolean;
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Changing the type throws away the current options control and any values typed in it,
        /// then creates a new one for the selected type.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var selectedItem = ((ColumnTypeComboBoxItem) cbType.SelectedItem);
            gbTypeOptions.Controls.Clear();

            Control typeOptionControl = null;
            // Default DB types per column type: Integer and PropertyCount use Number; Date and
            // FileTime use DateTime; Flag, Compare and SecurityDescriptor use Boolean; all others
            // use String.
            var defaultDBColumnType = DBColumnType.String;

            if (selectedItem.ColumnType == typeof(StringColumn))
            {
                typeOptionControl = new StringColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof (IntegerColumn))
            {
                typeOptionControl = new IntegerColumnControl();
                defaultDBColumnType = DBColumnType.Number;
            }
            else if (selectedItem.ColumnType == typeof (DateColumn))
            {
                typeOptionControl = new DateColumnControl();
                defaultDBColumnType = DBColumnType.DateTime;
            }
            else if (selectedItem.ColumnType == typeof (FileTimeColumn))
            {
                typeOptionControl = new FileTimeColumnControl();
                defaultDBColumnType = DBColumnType.DateTime;
            }
            else if (selectedItem.ColumnType == typeof (FlagColumn))
            {
                typeOptionControl = new FlagColumnControl();
                defaultDBColumnType = DBColumnType.Boolean;
            }
            else if (selectedItem.ColumnType == typeof (MultiValueColumn))
            {
                typeOptionControl = new MultiValueColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof (CompareColumn))
            {
                typeOptionControl = new CompareColumnControl();
                defaultDBColumnType = DBColumnType.Boolean;
            }
            else if (selectedItem.ColumnType == typeof (EnumColumn))
            {
                typeOptionControl = new EnumColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof (PropertyCountColumn))
            {
                typeOptionControl = new PropertyCountColumnControl();
                defaultDBColumnType = DBColumnType.Number;
            }
            else if (selectedItem.ColumnType == typeof (SecurityDescriptorColumn))
            {
                typeOptionControl = new SecurityDescriptorColumnControl();
                defaultDBColumnType = DBColumnType.Boolean;
            }
            else if (selectedItem.ColumnType == typeof (BinaryColumn))
            {
                typeOptionControl = new BinaryColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof (UserParametersColumn))
            {
                typeOptionControl = new UserParametersColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof(GuidColumn))
            {
                typeOptionControl = new GuidColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof(SidColumn))
            {
                typeOptionControl = new SidColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }
            else if (selectedItem.ColumnType == typeof(LastAuthenticatedDCColumn))
            {
                typeOptionControl = new LastAuthenticatedDCColumnControl();
                defaultDBColumnType = DBColumnType.String;
            }

            // When the type is not listed, gbTypeOptions stays empty.
            if (typeOptionControl != null)
            {
                typeOptionControl.Dock = DockStyle.Fill;
                gbTypeOptions.Controls.Add(typeOptionControl);
            }

            // Selecting the default raises cbDBColumnType_SelectedIndexChanged, so the enabled
            // editors follow the new type.
            foreach (DBColumnTypeComboBoxItem item in cbDBColumnType.Properties.Items)
            {
                if (item.DBColumnType == defaultDBColumnType)
                {
                    cbDBColumnType.SelectedItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// The enabled states set here decide which values GetColumnFromForm reads, so they act as
        /// more than a visual hint.
        /// </summary>
        private void cbDBColumnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var item = ((DBColumnTypeComboBoxItem) cbDBColumnType.SelectedItem);
            switch (item.DBColumnType)
            {
                case DBColumnType.String:
                    // The size is editable only while Max is unchecked, the same rule that
                    // cbDBStringMax_CheckedChanged keeps.
                    numDBStringSize.Enabled = !cbDBStringMax.Checked;
                    cbDBStringMax.Enabled = true;
                    numDBNumberPrecision.Enabled = false;
                    break;

                case DBColumnType.Number:
                    numDBStringSize.Enabled = false;
                    cbDBStringMax.Enabled = false;
                    numDBNumberPrecision.Enabled = true;
                    break;

                case DBColumnType.DateTime:
                    numDBStringSize.Enabled = false;
                    cbDBStringMax.Enabled = false;
                    numDBNumberPrecision.Enabled = false;
                    break;

                case DBColumnType.Boolean:
                    numDBStringSize.Enabled = false;
                    cbDBStringMax.Enabled = false;
                    numDBNumberPrecision.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Checks run in this order, and the first failure marks its field and returns with the
        /// dialog still open. Clearing first means at most one error shows at a time.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            errorProvider.ClearErrors();

            if (txtLDAPProperty.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtLDAPProperty, Resources.ErrorNoLDAPProperty);
                return;
            }

            if (txtID.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtID, Resources.ErrorNoColumnID);
                return;
            }

            // Only ASCII letters and digits are allowed. The pattern would accept an empty string,
            // but that case is already rejected above.
            var regEx = new Regex("^[a-zA-Z0-9]*$");
            if (!regEx.IsMatch(txtID.Text.Trim()))
            {
                errorProvider.SetError(txtID, Resources.ErrorColumnIDAlphanumeric);
                return;
            }

            // IDs count as duplicates when they match after trimming and ignoring case. For
            // example, " mail " clashes with an existing "Mail". In Edit mode, only the instance
            // held in Column is skipped.
            if ((_formMode == FormMode.Add && _columnsSettings.Columns.Exists(c => c.ID.Trim().ToUpper() == txtID.Text.Trim().ToUpper())) ||
                (_formMode == FormMode.Edit && _columnsSettings.Columns.Exists(c => ((c.ID.Trim().ToUpper() == txtID.Text.Trim().ToUpper()) && (c != Column)))))
            {
                errorProvider.SetError(txtID, Resources.ErrorDuplicateColumnID);
                return;
            }

            if (txtHeaderText.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtHeaderText, Resources.ErrorNoColumnHeaderText);
                return;
            }

            // The options control checks its own fields and shows its own errors; here the dialog
            // only stops.
            var typeOptionsControl = (IColumnTypeOptionsControl) gbTypeOptions.Controls[0];
            if (!typeOptionsControl.ValidateControls())
            {
                return;
            }

            if (txtDBColumnName.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(txtDBColumnName, Resources.ErrorNoDBColumnName);
                return;
            }

            // DB column names follow the same uniqueness rule as IDs. Header text only has to be
            // non-empty here; its uniqueness is only suggested in txtLDAPProperty_Leave.
            if ((_formMode == FormMode.Add && _columnsSettings.Columns.Exists(c => c.DBColumnName.Trim().ToUpper() == txtDBColumnName.Text.Trim().ToUpper())) ||
                (_formMode == FormMode.Edit && _columnsSettings.Columns.Exists(c => ((c.DBColumnName.Trim().ToUpper() == txtDBColumnName.Text.Trim().ToUpper()) && (c != Column)))))
            {
                errorProvider.SetError(txtDBColumnName, Resources.ErrorDuplicateColumnDBColumnName);
                return;
            }

            // Column changes only after every check passes. Cancel goes through btnCancel's
            // DialogResult alone, so Column is left as it was.
            Column = GetColumnFromForm();
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Keeps the size editor disabled while Max is checked. This also runs when
        /// SetFormFromColumn sets Checked from a stored size of -1.
        /// </summary>
        private void cbDBStringMax_CheckedChanged(object sender, EventArgs e)
        {
            numDBStringSize.Enabled = !cbDBStringMax.Checked;
        }
    }
}
