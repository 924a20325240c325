/*
 * Builds or edits a scheduled job through a multi-page wizard: name, trigger type, trigger
 * details, schedule type, query details, then an export destination, a list of actions or report
 * file options, and finally a summary. Page flow is not linear: the SelectedPageChanging handler
 * checks each page on forward moves and redirects to the right page based on the trigger radio
 * group, the schedule-type combo and the export-format radio group. CurrentSchedule connects the
 * form to callers: setting it fills the controls, and reading it builds a schedule from them.
 * _selectedColumns is kept in step between the preset combo and the reused column selector dialog,
 * and it feeds the sort controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;
using Resources = TrueLastLogon.Properties.Resources;

namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : XtraForm
    {
        #region Variables & Properties

        /// <summary>
        /// Created once and reused for every Add/Remove Columns click, so its selected preset and
        /// columns carry over between openings.
        /// </summary>
        private readonly ColumnSelectorDialog _columnSelectorDialog;
        private readonly ColumnsSettings _columnsSettings;
        /// <summary>
        /// Created once with null; its domain name, username and password are assigned again just
        /// before each ShowDialog.
        /// </summary>
        private readonly DCSelectorDialog _dcSelectorDialog;
        /// <summary>
        /// Reused OU browser; its SelectedDNs are read only after it closes with OK.
        /// </summary>
        private readonly OUBrowserDialog _ouBrowserForm;
        /// <summary>
        /// Loaded once in the constructor from a path resolved relative to the assembly location.
        /// </summary>
        private readonly SchedulerSettings _schedulerSettings;
        private readonly List<Report> _reports;

        /// <summary>
        /// Assigned only by the CurrentSchedule setter, before the controls are filled, because no
        /// control holds the schedule's ID.
        /// </summary>
        private Guid _currentScheduleID;
        private bool _currentScheduleEnabled;
        private Schedule _editedSchedule;

        /// <summary>
        /// Columns currently chosen for the query. It stays null until a preset is picked or the
        /// column dialog returns OK, and it is passed back to that dialog as its starting
        /// selection.
        /// </summary>
        private List<Column> _selectedColumns;


        public Schedule CurrentSchedule
        {
            // Each read builds a new schedule from the current control values, so two reads give
            // separate objects that reflect the form at the time of each read.
            get { return GetScheduleFromControls(); }
            set
            {
                // The ID is stored first because UpdateControlsFromSchedule only fills visible
                // controls; a null value would throw here.
                _currentScheduleID = value.ID;
                UpdateControlsFromSchedule(value);
            }
        }
        #endregion


        #region Controls

        private IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WizardPage wpScheduleName;
        private DevExpress.XtraWizard.CompletionWizardPage wpFinal;
        private TextEdit txtScheduleName;
        private LabelControl lblScheduleName;
        private DXErrorProvider errorProvider;
        private DevExpress.XtraWizard.WizardPage wpTriggerType;
        private LabelControl lblTriggerType;
        private RadioGroup rbgTriggerType;
        private DevExpress.XtraWizard.WizardPage wpOnceTrigger;
        private DevExpress.XtraWizard.WizardPage wpQueryInfo;
        private SimpleButton btnBrowseOUs;
        private ComboBoxEdit cbOUs;
        private LabelControl lblOUs;
        private TimeEdit teOnceStartTime;
        private DateEdit deOnceStartDate;
        private DevExpress.XtraWizard.WizardPage wpWeeklyTrigger;
        private DevExpress.XtraWizard.WizardPage wpDailyTrigger;
        private DevExpress.XtraWizard.WizardPage wpMonthlyTrigger;
        private LabelControl lblDailyRecurEvery;
        private LabelControl lblDailyStartTime;
        private LabelControl lblDailyDays;
        private SpinEdit seDailyRecurEvery;
        private TimeEdit teDailyStartTime;
        private DateEdit deDailyStartDate;
        private LabelControl lblWeeklyStartTime;
        private LabelControl lblWeeklyDaysOfTheWeek;
        private CheckedListBoxControl clsWeeklyDaysOfTheWeek;
        private TimeEdit teWeeklyStartTime;
        private LabelControl lblMonthlyDay;
        private SpinEdit seMonthlyDay;
        private LabelControl lblMonthlyStartTime;
        private TimeEdit teMonthlyStartTime;
        private LabelControl lblOnceTime;
        private LabelControl lblOnceDate;
        private LabelControl lblDailyStartDate;
        private LabelControl labelControl1;
        private TextEdit txtPassword;
        private LabelControl lblPassword;
        private TextEdit txtUsername;
        private LabelControl lblObjects;
        private CheckEdit cbObjectsComputers;
        private CheckEdit cbObjectsUsers;
        private LabelControl lblColumns;
        private ComboBoxEdit cbPresets;
        private SimpleButton btnAddRemoveColumns;
        private SimpleButton btnTestQuery;
        private ComboBoxEdit cbSortColumn;
        private LabelControl lblSort;
        private ButtonEdit txtFilter;
        private LabelControl lblFilter;
        private ComboBoxEdit cbSortOrder;
        private DevExpress.XtraWizard.WizardPage wpExportTo;
        private RadioGroup rbgExportFormat;
        private LabelControl lblExportFormat;
        private DevExpress.XtraWizard.WizardPage wpFileExportOptions;
        private LabelControl lblFileExportAction;
        private ComboBoxEdit cbFileExportAction;
        private GroupControl gcSave;
        private LabelControl lblFile;
        private ButtonEdit txtFile;
        private ComboBoxEdit cbFileEncoding;
        private LabelControl lblEncoding;
        private GroupControl gcEmail;
        private TextEdit txtExportEmailRecipients;
        private LabelControl lblEmail;
        private SimpleButton btnExportSendTestEmail;
        private LabelControl lblFormat;
        private ComboBoxEdit cbFileExportFormat;
        private DevExpress.XtraWizard.WizardPage wpDatabaseExportOptions;
        private SaveFileDialog saveFileDialog;
        private LabelControl lblCredentialsNote;
        private LabelControl lblEmailHelp;
        private ButtonEdit txtConnectionString;
        private LabelControl lblConnectionString;
        private LabelControl lblTableName;
        private ComboBoxEdit cbTableAction;
        private LabelControl lblTableAction;
        private TextEdit txtTableName;
        private MemoEdit memoSummary;
        private LabelControl lblSummary;
        private SimpleButton btnTestSchedule;
        private BackgroundWorker bgWorkerTestSchedule;
        private BackgroundWorker bgwExportSendTestEmail;
        private CheckEdit cbAppendTimestamp;
        private LabelControl lblDCs;
        private ComboBoxEdit cbDomains;
        private LabelControl lblDomain;
        private ComboBoxEdit cbQuickFilters;
        private LabelControl lblQuickFilter;
        private SpinEdit spinQuickFilterDays;
        private LabelControl lblQuickFilterDays;
        private SimpleButton btnSelectDCs;
        private DevExpress.XtraWizard.WizardPage wpScheduleType;
        private LabelControl lblScheduleType;
        private ComboBoxEdit cbScheduleType;
        private DevExpress.XtraWizard.WizardPage wpActions;
        private ListBoxControl lbActions;
        private LabelControl lblAllColumns;
        private SimpleButton btnDown;
        private SimpleButton btnUp;
        private ImageCollection buttonImages;
        private SimpleButton btnAddAction;
        private SimpleButton btnRemoveAction;
        private GroupControl gcActions;
        private GroupControl groupControl1;
        private LabelControl lblActionEmailHint;
        private SimpleButton btnActionSendTestEmail;
        private TextEdit txtActionEmailRecipients;
        private LabelControl lblActionEmails;
        private CheckEdit cbSendActionsEmail;
        private BackgroundWorker bgwActionSendTestEmail;
        private LabelControl labelControl2;
        private TextEdit txtExportEmailSubject;
        private LabelControl lblEmailSubject;
        private TextEdit txtActionEmailSubject;
        private LabelControl lblActionEmailSubject;
        private DevExpress.XtraWizard.WizardPage wpMinuteTrigger;
        private SpinEdit seMinutelyDuration;
        private LabelControl lblMinutelyMinute;
        private LabelControl lblMinutelyRunEvery;
        private DevExpress.XtraWizard.WizardPage wpHourlyTrigger;
        private SpinEdit seHourlyDuration;
        private LabelControl lblHourlyHour;
        private LabelControl lblHourlyRunEvery;
        private LabelControl lblReport;
        private TrueLastLogon.Controls.CustomControl.CustComboBoxEdit cbReports;

        #endregion


        #region Constructors

        /// <summary>
        /// Takes the wizard mode, the column definitions used for presets and column lookup, and
        /// the reports offered to report schedules.
        /// </summary>
        public ScheduleWizard(ScheduleWizardMode mode, ColumnsSettings columnsSettings, List<Report> reports)
        {
            // Must run first, because InitFormControls and the CurrentSchedule setter both work on
            // the designer-created controls.
            InitializeComponent();

            _reports = reports;
            _columnsSettings = columnsSettings;
            _schedulerSettings = SchedulerSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath));
            _ouBrowserForm = new OUBrowserDialog();
            _columnSelectorDialog = new ColumnSelectorDialog(_columnsSettings);
            _dcSelectorDialog = new DCSelectorDialog(null);
            // Runs after the dialogs above exist, so control setup can use the settings and
            // dialogs.
            InitFormControls();

            // In AddNew mode the controls are filled from a new ExportSchedule. In other modes
            // they keep the state from InitFormControls until a caller assigns CurrentSchedule.
            if (mode == ScheduleWizardMode.AddNew)
            {
                CurrentSchedule = new ExportSchedule();
            }
        }

        #endregion


        #region Events

        #region Wizard Navigation

        /// <summary>
        /// Central router for wizard navigation. The branches are checked in order, and the first
        /// one that matches the previous page and direction sets e.Page. Trigger pages, export
        /// pages and the actions page are never reached by the default next/previous order.
        /// </summary>
        private void wizardControl_SelectedPageChanging(object sender, DevExpress.XtraWizard.WizardPageChangingEventArgs e)
        {
            // Only forward moves are validated, so stepping back never gets stuck on an invalid
            // page; FinishClick covers the page that this leaves unchecked.
            if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // validate all actions taking place on the way out of a page
                if (ValidatePage(e.PrevPage) == false)
                {
                    // Cancelling blocks the move, but the branches below still run and may set
                    // e.Page.
                    e.Cancel = true;
                }
            }

            // Both Next from the trigger-type page and Back from the schedule-type page lead to
            // the single trigger page that matches the chosen trigger. For example, with Weekly
            // selected, both land on wpWeeklyTrigger, and the other five trigger pages are
            // skipped.
            if ((e.PrevPage == wpTriggerType && e.Direction == DevExpress.XtraWizard.Direction.Forward) ||
                (e.PrevPage == wpScheduleType && e.Direction == DevExpress.XtraWizard.Direction.Backward))
            {
                // they are coming to this page forwards from the trigger page, so take them to the appropriate trigger page.
                // or they are coming backwards from the scheduletype page, so take them to the appropriate trigger page.
                if ((Type) rbgTriggerType.EditValue == typeof (MinuteTrigger))
                {
                    e.Page = wpMinuteTrigger;
                }
                else if ((Type) rbgTriggerType.EditValue == typeof (HourlyTrigger))
                {
                    e.Page = wpHourlyTrigger;
                }
                else if ((Type) rbgTriggerType.EditValue == typeof (OnceTrigger))
                {
                    e.Page = wpOnceTrigger;
                }
                else if ((Type) rbgTriggerType.EditValue == typeof (DailyTrigger))
                {
                    e.Page = wpDailyTrigger;
                }
                else if ((Type) rbgTriggerType.EditValue == typeof (WeeklyTrigger))
                {
                    e.Page = wpWeeklyTrigger;
                }
                else if ((Type) rbgTriggerType.EditValue == typeof (MonthlyTrigger))
                {
                    e.Page = wpMonthlyTrigger;
                }
            }
            else if (e.PrevPage == wpMinuteTrigger || e.PrevPage == wpHourlyTrigger ||
                     e.PrevPage == wpOnceTrigger || e.PrevPage == wpDailyTrigger ||
                     e.PrevPage == wpWeeklyTrigger || e.PrevPage == wpMonthlyTrigger)
            {
                // coming from a trigger page
                e.Page = e.Direction == DevExpress.XtraWizard.Direction.Forward ? wpScheduleType : wpTriggerType;
            }
            else if (e.PrevPage == wpScheduleType && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // Runs on leaving the schedule-type page, so the query page opens in the right
                // state. A report schedule enables only the report combo and turns off object,
                // sort, filter and column controls; every other type does the reverse.
                if ((string)cbScheduleType.EditValue == Resources.ReportScheduleTypeDesc)
                {
                    cbReports.Enabled = true;
                    cbObjectsComputers.Enabled = cbObjectsUsers.Enabled = cbSortColumn.Enabled = cbSortOrder.Enabled = cbQuickFilters.Enabled = txtFilter.Enabled = spinQuickFilterDays.Enabled = cbPresets.Enabled = btnAddRemoveColumns.Enabled = false;
                }
                else
                {
                    cbReports.Enabled = false;
                    cbObjectsComputers.Enabled = cbObjectsUsers.Enabled = cbSortColumn.Enabled = cbSortOrder.Enabled = cbQuickFilters.Enabled = txtFilter.Enabled = spinQuickFilterDays.Enabled = cbPresets.Enabled = btnAddRemoveColumns.Enabled = true;
                }
            }
            else if (e.PrevPage == wpQueryInfo && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // The schedule type is found by comparing the combo's text with resource strings,
                // so these must match the items the combo was filled with.
                if ((string)cbScheduleType.EditValue == Resources.ExportScheduleTypeDesc)  // Export Query
                {
                    e.Page = wpExportTo;
                }
                else if ((string)cbScheduleType.EditValue == Resources.ActionsScheduleTypeDesc)  // Actions Query
                {
                    e.Page = wpActions;
                }
                else if ((string)cbScheduleType.EditValue == Resources.ReportScheduleTypeDesc)  // Report
                {
                    // Report schedules skip the export-target page and go straight to file
                    // options.
                    e.Page = wpFileExportOptions;
                }
            }
            else if (e.PrevPage == wpExportTo && e.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                // FileExportInfo leads to the file options page; any other export type leads to
                // the database page.
                e.Page = (Type) rbgExportFormat.EditValue == typeof (FileExportInfo) ? wpFileExportOptions : wpDatabaseExportOptions;
            }
            else if ((e.PrevPage == wpFileExportOptions || e.PrevPage == wpDatabaseExportOptions) && e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                // Because reports skipped wpExportTo on the way forward, Back from file options
                // returns them to the query page; exports return to the export-target page.
                e.Page = (string)cbScheduleType.EditValue == Resources.ReportScheduleTypeDesc 
                    ? wpQueryInfo
                    : wpExportTo;
            }
            else if (e.PrevPage == wpActions && e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                e.Page = wpQueryInfo;
            }
            else if (e.PrevPage == wpFileExportOptions || e.PrevPage == wpDatabaseExportOptions || e.PrevPage == wpActions)
            {
                if (e.Direction == DevExpress.XtraWizard.Direction.Forward)
                {
                    UpdateSummary();
                    e.Page = wpFinal;
                }
            }
            else if (e.PrevPage == wpFinal && e.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                if ((string)cbScheduleType.EditValue == Resources.ExportScheduleTypeDesc)  // Export Query
                {
                    e.Page = (Type)rbgExportFormat.EditValue == typeof(FileExportInfo) ? wpFileExportOptions : wpDatabaseExportOptions;
                }
                else if ((string)cbScheduleType.EditValue == Resources.ActionsScheduleTypeDesc)  // Actions Query
                {
                    e.Page = wpActions;
                }
                else if ((string)cbScheduleType.EditValue == Resources.ReportScheduleTypeDesc) // Report
                {
                    e.Page = wpFileExportOptions;
                }
            }
        }

        /// <summary>
        /// Runs when Finish is clicked. Setting e.Cancel keeps the wizard open instead of
        /// completing it.
        /// </summary>
        private void wizardControl_FinishClick(object sender, CancelEventArgs e)
        {
            // bit of a hack - need to validate those pages that do no get hit when going backwards. 

            if ((Type) rbgTriggerType.EditValue == typeof (OnceTrigger) && !ValidatePage(wpOnceTrigger))
            {
                // The handler is detached while jumping to the page, so the jump is not validated
                // or redirected by the router, and then it is attached again.
                wizardControl.SelectedPageChanging -= wizardControl_SelectedPageChanging;
                wizardControl.SelectedPage = wpOnceTrigger;
                wizardControl.SelectedPageChanging += wizardControl_SelectedPageChanging;
                e.Cancel = true;
            }
        }

        #endregion


        #region Domains & Domain Controllers

        /// <summary>
        /// Changing the domain clears the username, password and OU selection, because those belong
        /// to the previous domain. It then fills in saved credentials for the new domain if any
        /// exist.
        /// </summary>
        private void cbDomains_Properties_EditValueChanged(object sender, EventArgs e)
        {
            string domainName = cbDomains.EditValue.ToString().Trim();

            txtUsername.Text = string.Empty;
            txtPassword.Text = string.Empty;
            cbOUs.EditValue = null;

            // A blank domain ends here with all three fields cleared.
            if (domainName == string.Empty)
            {
                return;
            }

            // Domain names are compared case-insensitively through ToLower. SingleOrDefault throws
            // if more than one saved login has the same domain name.
            var previousCredentials = Settings.Default.DomainLogins.SingleOrDefault(x => x.DomainName.ToLower() == domainName.ToLower());
            if (previousCredentials != null)
            {
                txtUsername.Text = previousCredentials.Username;
                // Saved passwords are stored encrypted and are decrypted only for display in the
                // password box.
                txtPassword.Text = Security.SecurityUtils.DecryptString(previousCredentials.Password);
            }
        }

        private void btnSelectDCs_Click(object sender, EventArgs e)
        {
            // Without a domain the dialog is not opened; an error message box is shown instead.
            if (cbDomains.EditValue == null || cbDomains.EditValue.ToString().Trim() == string.Empty)
            {
                XtraMessageBox.Show(this, Resources.ErrorNoDomainName, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            string domainName = cbDomains.EditValue.ToString().Trim();
            string username = null;
            string password = null;

            // Credentials are passed only when a non-blank username is entered. Otherwise both
            // stay null, and any text in the password box is ignored.
            if (txtUsername.Text != null && txtUsername.Text.Trim() != string.Empty)
            {
                username = txtUsername.Text.Trim();
                password = txtPassword.Text;
            }

            _dcSelectorDialog.DomainName = domainName;
            _dcSelectorDialog.Username = username;
            _dcSelectorDialog.Password = password;
            _dcSelectorDialog.ShowDialog(this);
        }

        /// <summary>
        /// Same credential rules as the DC button, but a missing domain is flagged on the domain
        /// combo through the error provider rather than a message box.
        /// </summary>
        private void btnBrowseOUs_Click(object sender, EventArgs e)
        {
            // Clears earlier errors so only the current problem is flagged.
            errorProvider.ClearErrors();
            if (cbDomains.EditValue == null || cbDomains.EditValue.ToString().Trim() == string.Empty)
            {
                errorProvider.SetError(cbDomains, Resources.ErrorNoDomainName);
                return;
            }

            string domainName = cbDomains.EditValue.ToString().Trim();
            string username = null;
            string password = null;

            if (txtUsername.Text != null && txtUsername.Text.Trim() != string.Empty)
            {
                username = txtUsername.Text.Trim();
                password = txtPassword.Text;
            }

            _ouBrowserForm.DomainName = domainName;
            _ouBrowserForm.Username = username;
            _ouBrowserForm.Password = password;
            _ouBrowserForm.DomainNames = Settings.Default.SelectedDomains;

            // If no domains have been selected yet, the DC selection dialog is opened by
            // simulating its button. The check is then repeated, and browsing stops if the list is
            // still empty.
            if (Settings.Default.SelectedDomains == null || Settings.Default.SelectedDomains.Count == 0)
            {
                btnSelectDCs.PerformClick();
                if (Settings.Default.SelectedDomains != null && Settings.Default.SelectedDomains.Count > 0)
                {
                    _ouBrowserForm.DomainNames = Settings.Default.SelectedDomains;
                }
                else
                {
                    return;
                }
            }
            
            if (_ouBrowserForm.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen distinguished names are joined into one string with the configured
                // split character, formatted with the invariant culture. For example, two DNs
                // become "DN1", the character, and "DN2".
                cbOUs.EditValue = string.Join(Settings.Default.OUsSplitCharacter.ToString(System.Globalization.CultureInfo.InvariantCulture), _ouBrowserForm.SelectedDNs.ToArray());
            }
        }

        #endregion


        #region Columns & Filters

        /// <summary>
        /// Opens the column selector starting from the current preset and columns. The result is
        /// applied only on OK, so Cancel leaves the columns, the sort controls and the preset
        /// unchanged.
        /// </summary>
        private void btnAddRemoveColumns_Click(object sender, EventArgs e)
        {
            // Only a real PresetColumnList is passed as the starting preset; any other combo
            // value, such as a custom entry, is passed as null.
            _columnSelectorDialog.SelectedPresetColumnList = cbPresets.EditValue is PresetColumnList
                                                                 ? (PresetColumnList) cbPresets.EditValue
                                                                 : null;
            _columnSelectorDialog.SelectedColumns = _selectedColumns;

            if (_columnSelectorDialog.ShowDialog(this) == DialogResult.OK)
            {
                _selectedColumns = _columnSelectorDialog.SelectedColumns;
                // The sort controls are rebuilt from the new column list, so sorting can only use
                // columns that are now selected.
                SetSortControls(_selectedColumns, null);
                // The preset combo is updated to show whatever preset the dialog ended with.
                SetPresetInDropDown(_columnSelectorDialog.SelectedPresetColumnList);
            }
        }

        /// <summary>
        /// Choosing a preset loads its columns. Choosing anything else opens the column dialog so
        /// the user can pick columns by hand.
        /// </summary>
        private void cbPresets_EditValueChanged(object sender, EventArgs e)
        {
            if (cbPresets.EditValue is PresetColumnList)
            {
                // a preset was selected
                PresetColumnList preset = (PresetColumnList) cbPresets.EditValue;
                // The dialog's SelectedColumns is set along with the field, so the next time the
                // column dialog opens it starts from this preset's columns.
                _selectedColumns = _columnSelectorDialog.SelectedColumns = _columnsSettings.GetColumnsByIDs(preset.ColumnIDs);
                SetSortControls(_selectedColumns, null);
            }
            else
            {
                // likely "Custom" was selected, so TRY to add/remove columns
                btnAddRemoveColumns.PerformClick();
            }
        }

        #endregion


        #region Testing

        private void btnTestQuery_Click(object sender, EventArgs e)
        {
            // The query page is validated first, so the tester never receives incomplete query
            // information.
            if (!ValidatePage(wpQueryInfo))
                return;

            // The tester gets query information built from the current controls, so unsaved edits
            // are tested.
            QueryTesterDialog queryTesterDialog = new QueryTesterDialog(GetQueryInfoFromControls(), _columnsSettings);
            queryTesterDialog.ShowDialog(this);
        }

        #endregion


        /// <summary>
        /// Sort order only matters once a Column is chosen as the sort column; any other value,
        /// including null, disables the sort-order combo.
        /// </summary>
        private void cbSortColumn_EditValueChanged(object sender, EventArgs e)
        {
            cbSortOrder.Enabled = cbSortColumn.EditValue is Column;
        }

        #endregion
    }
}
