/*
 * Sets up the main window and runs the directory query. The constructor creates each dialog once,
 * so their values carry over between openings; frmMain_Load applies licence state, saved settings
 * and defaults, then lets command-line arguments override them. Toolbar handlers edit the domain,
 * stored credentials, DCs, OUs and column set, and btnStart_ItemClick checks these, snapshots them
 * and passes them to bgwRetrieveData. The completion handler unlocks the toolbar, records the
 * query as the last successful one, saves the histories and binds the returned table to gvResults,
 * where the quick-filter and filter-editor handlers work on it.
 */
using System.Windows.Forms;
using DevExpress.Export.Xl;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Export;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using TrueLastLogon.Properties;

using TrueLastLogon.Forms;
using TrueLastLogon.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Helpers;
using TrueLastLogon.Reporting;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Security;
using TrueLastLogon.Tracing;
using TrueLastLogon.UserSettings;

namespace TrueLastLogon.Forms
{
    public partial class FrmMain : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Fields

        private readonly CommandLineArgs _commandLineArgs;
        private readonly ColumnsSettings _columnsSettings;
        /// <summary>
        /// Read once when the form is built; GridRowCountChanged compares row totals against it.
        /// </summary>
        private readonly int _trialLimit = Utilities.TrialLimit;
        /// <summary>
        /// Row highlight colour for the report grids built by CreateTabPerReport.
        /// </summary>
        private readonly Color selectedRowBackColor = Color.FromArgb(206, 221, 245);

        /// <summary>
        /// The dialogs are created once in the constructor and kept, so user names, selected DNs
        /// and the OU-to-domain mapping persist from one opening to the next.
        /// </summary>
        private readonly ConnectAsDialog _connectAsDialog;
        private readonly DCSelectorDialog _dcSelectorDialog;
        private readonly OUBrowserDialog _ouBrowserDialog;
        private readonly ColumnSelectorDialog _columnSelectorDialog;
        private readonly MoveObjectsDialog _moveObjectsDialog;
        private readonly AddToGroupDialog _addToGroupDialog;
        private readonly RemoveFromGroupDialog _removeFromGroupDialog;
        private readonly ExpiryDateSelectorDialog _expiryDateSelectorDialog;
        private readonly DBExportOptionsDialog _dbExportOptionsDialog;

        private bool _userHasWriteAccessToSettingsFile;
        private string _schedulerSettingsFilePath;
        /// <summary>
        /// Columns of the current query in display order, replaced as a whole by presets, the
        /// column selector and command-line arguments.
        /// </summary>
        private List<Column> _selectedColumns;
        /// <summary>
        /// Grid the filter button and printing act on; GridRowCountChanged moves it to the grid it
        /// was last called for.
        /// </summary>
        private GridView _activeTabGrid;
        /// <summary>
        /// Worker that Stop cancels; null while no query runs.
        /// </summary>
        private BackgroundWorker _activeBgWorker;
        private BarItem _ownerItem;

        private List<Report> _reports;
        private Report _report;
        private ReportType _reportType;
        private bool _reportButtonClicked;
        private DataTable _dataTable;
        private List<Schedule> _selectedSchedules;
        private string _tableName;

        // The last query that succeeded: the actions refresh their rows and the quick filters read the policy with it
        private string _lastSuccessfullDomainName;
        private string[] _lastSuccessfullDCs;
        private string[] _lastSuccessfullOUs;
        private string _lastSuccessfullUsername;
        private string _lastSuccessfullPassword;
        private ObjectClass _lastSuccessfullObjectClass;
        private string _lastSuccessfullColumnsIDs;

        #endregion

        #region Constructor / Load

        /// <summary>
        /// Creates the main window for the given command-line arguments and columns settings.
        /// </summary>
        public FrmMain(CommandLineArgs commandLineArgs, ColumnsSettings columnsSettings)
        {
            _commandLineArgs = commandLineArgs;
            _columnsSettings = columnsSettings;

            InitializeComponent();

            _connectAsDialog = new ConnectAsDialog();
            _dcSelectorDialog = new DCSelectorDialog(this);
            _ouBrowserDialog = new OUBrowserDialog();
            _columnSelectorDialog = new ColumnSelectorDialog(_columnsSettings);
            _moveObjectsDialog = new MoveObjectsDialog();
            _addToGroupDialog = new AddToGroupDialog();
            _removeFromGroupDialog = new RemoveFromGroupDialog();
            _expiryDateSelectorDialog = new ExpiryDateSelectorDialog();
            _dbExportOptionsDialog = new DBExportOptionsDialog();

            // The result grid is the active grid until another grid takes over.
            _activeTabGrid = gvResults;
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            // The trial limits stay in force until a licence is accepted
            Utilities.IsFullVersion = Utilities.IsLicensedVersion();
            Text = Utilities.IsFullVersion ? Resources.ProductName : Resources.ProductTrialName;

            // Write access is checked once, at load, against the scheduler settings file.
            _schedulerSettingsFilePath = Utilities.GetFullPathRelativeToAssembly(Settings.Default.SchedulerSettingsFilePath);
            _userHasWriteAccessToSettingsFile = SecurityUtils.CheckWritePermission(_schedulerSettingsFilePath);

            // the declaration order of the items follows the QuickFilterType enum
            foreach (QuickFilterType filterType in Enum.GetValues(typeof(QuickFilterType)))
            {
                ddlQuickFilters.Items.Add(new QuickFiltersComboBoxItem(filterType));
            }
            // Quick filters default to 30 days; the days box and both quick-filter buttons start
            // disabled.
            beiQuickFilterDays.EditValue = 30;
            beiQuickFilterDays.Enabled = btnApplyQuickFilter.Enabled = btnClearQuickFilter.Enabled = false;

            InitPresetsList();
            InitDomainsList(true);
            LoadOUsFromHistory(true);
            // Browsing OUs needs at least one domain already chosen in the DC selector.
            btnBrowseOUs.Enabled = Settings.Default.SelectedDomains != null && Settings.Default.SelectedDomains.Count > 0;

            SetFileEncoding(Settings.Default.DefaultFileEncoding);
            SetSelectedObjectClasses(ObjectClass.Users);

            // Default columns come from the default preset, or none without one. Command-line
            // arguments applied next can replace them, which is why the grid columns and preset
            // drop-down are set only afterwards.
            PresetColumnList defaultPreset = _columnsSettings.GetDefaultPresetColumnList();
            _selectedColumns = defaultPreset != null ? _columnsSettings.GetColumnsByIDs(defaultPreset.ColumnIDs) : new List<Column>();

            ApplyCommandLineArgs();

            UpdateGridColumns();
            SetPresetInDropDown(_columnsSettings.FindPresetByColumns(_selectedColumns));

            btnStop.Enabled = false;
            btnStopExportToDB.Visibility = barButtonsExportDB.Visibility = BarItemVisibility.Never;
            // No data is bound yet, so this turns the actions and exports off.
            GridRowCountChanged(gvResults);
            lblStatus.Caption = Resources.StatusIdle;

            bgwReports.RunWorkerAsync();
        }

        /// <summary>
        /// Fills the query from the command-line arguments.
        /// </summary>
        private void ApplyCommandLineArgs()
        {
            // Returns at once when there are no arguments, leaving the load defaults as they are.
            if (_commandLineArgs == null) return;

            if (!string.IsNullOrEmpty(_commandLineArgs.Domain))
            {
                beiDomains.EditValue = _commandLineArgs.Domain;

                // Given DCs replace the whole saved selection with this one domain: each trimmed,
                // non-blank DC is listed and mapped to it, so " dc1 " becomes dc1 and empty
                // entries are dropped. The settings change in memory only; nothing is saved here.
                if (_commandLineArgs.DCs != null)
                {
                    Settings.Default.SelectedDomains = new SelectedDomains { _commandLineArgs.Domain };
                    Settings.Default.SelectedDCs = new SelectedDCs();
                    Settings.Default.HtSelectedDCs = new HtSelectedDCs();
                    foreach (string dc in _commandLineArgs.DCs.Select(x => x.Trim()).Where(x => x != string.Empty))
                    {
                        Settings.Default.SelectedDCs.Add(dc);
                        Settings.Default.HtSelectedDCs[dc] = _commandLineArgs.Domain;
                    }
                    btnBrowseOUs.Enabled = true;
                }
            }

            // Applied after the domain, so these credentials replace any that setting the domain
            // brought in.
            if (!string.IsNullOrEmpty(_commandLineArgs.Username))
            {
                _connectAsDialog.Username = _commandLineArgs.Username;
                _connectAsDialog.Password = _commandLineArgs.Password;
            }

            if (_commandLineArgs.OUs != null)
            {
                // OUs are joined with the same split character btnStart_ItemClick splits on.
                cbOUs.EditValue = string.Join(Settings.Default.OUsSplitCharacter.ToString(), _commandLineArgs.OUs);
            }

            // Zero means no object class was given, so the Users default set at load stays.
            if (_commandLineArgs.Objects != 0)
            {
                SetSelectedObjectClasses(_commandLineArgs.Objects);
            }

            // An unknown preset ID leaves the columns unchanged. Explicit column IDs are applied
            // after the preset, so they win when both are given.
            if (!string.IsNullOrEmpty(_commandLineArgs.PresetColumnListID))
            {
                PresetColumnList preset = _columnsSettings.GetPresetColumnListByID(_commandLineArgs.PresetColumnListID);
                if (preset != null) _selectedColumns = _columnsSettings.GetColumnsByIDs(preset.ColumnIDs);
            }

            if (!string.IsNullOrEmpty(_commandLineArgs.ColumnIDs))
            {
                _selectedColumns = _columnsSettings.GetColumnsByIDs(_commandLineArgs.ColumnIDs);
            }

            if (!string.IsNullOrEmpty(_commandLineArgs.Filter))
            {
                // The filter is placed on the result grid before any data arrives.
                gvResults.ActiveFilterString = _commandLineArgs.Filter;
            }

            if (_commandLineArgs.Encoding.HasValue)
            {
                SetFileEncoding(_commandLineArgs.Encoding.Value);
            }

            if (!string.IsNullOrEmpty(_commandLineArgs.DBConnectionString)) _dbExportOptionsDialog.ConnectionString = _commandLineArgs.DBConnectionString;
            if (!string.IsNullOrEmpty(_commandLineArgs.TableName)) _dbExportOptionsDialog.TableName = _commandLineArgs.TableName;
            if (_commandLineArgs.TableAction.HasValue) _dbExportOptionsDialog.TableAction = _commandLineArgs.TableAction.Value;
        }

        private void InitPresetsList()
        {
            // Lists every preset followed by the Custom entry, a plain string, so beiPresets holds
            // either a PresetColumnList or that string.
            ddlPresets.Items.Clear();
            ddlPresets.Items.AddRange(_columnsSettings.PresetColumnLists);
            ddlPresets.Items.Add(Resources.Custom);
        }

        /// <summary>
        /// Fills the domain drop-down from the domain history and the computer's own domain.
        /// </summary>
        private void InitDomainsList(bool selectFirstDomain)
        {
            // Domains in history order, newest first, with the machine's own domain appended last
            // unless already present ignoring case. With selectFirstDomain the newest history
            // entry is chosen, or the machine domain when the history is empty.
            var domains = new List<string>(Settings.Default.DomainHistory);

            string machineDomainName = ADUtilities.GetMachineDomainName();
            if (!string.IsNullOrEmpty(machineDomainName) && !domains.Contains(machineDomainName, StringComparer.CurrentCultureIgnoreCase))
            {
                domains.Add(machineDomainName);
            }

            ddlDomains.Items.Clear();
            ddlDomains.Items.AddRange(domains);

            if (selectFirstDomain && domains.Count > 0)
            {
                beiDomains.EditValue = domains[0];
            }
        }

        /// <summary>
        /// Start is switched together with the actions, so a running query cannot be started again.
        /// </summary>
        private void SetActionsButtonsState(bool enabled)
        {
            btnEnable.Enabled
                = btnDisable.Enabled
                = btnDelete.Enabled
                = btnMove.Enabled
                = btnAddToGroup.Enabled
                = btnRemoveFromGroup.Enabled
                = btnRemoveFromAllGroups.Enabled
                = btnSetExpiryDate.Enabled
                = btnStart.Enabled = enabled;
        }

        /// <summary>
        /// Convert.ToString turns a null edit value into an empty string, so callers get "" and
        /// never null.
        /// </summary>
        private string GetCurrentDomainName()
        {
            return Convert.ToString(beiDomains.EditValue).Trim();
        }

        #endregion

        #region Domain, credentials, OUs, columns

        /// <summary>
        /// Loads remembered credentials for the domain into the connect-as dialog, matching the
        /// name ignoring case and decrypting the password; with none, the dialog is cleared and
        /// Remember unticked. SingleOrDefault throws on two matches; btnCredentials_ItemClick
        /// removes every match before adding, which keeps it to one.
        /// </summary>
        private void beiDomains_EditValueChanged(object sender, EventArgs e)
        {
            string domainName = GetCurrentDomainName();

            // the credentials remembered for this domain
            var previousCredentials = Settings.Default.DomainLogins.SingleOrDefault(x => x.DomainName.ToLower() == domainName.ToLower());
            _connectAsDialog.Username = previousCredentials != null ? previousCredentials.Username : null;
            _connectAsDialog.Password = previousCredentials != null ? SecurityUtils.DecryptString(previousCredentials.Password) : null;
            _connectAsDialog.RememberCredentials = previousCredentials != null;
        }

        private void btnSelectDCs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Hands the current domain and credentials to the DC selector; its dialog result is
            // not checked here.
            _dcSelectorDialog.DomainName = GetCurrentDomainName();
            _dcSelectorDialog.Username = _connectAsDialog.Username;
            _dcSelectorDialog.Password = _connectAsDialog.Password;
            _dcSelectorDialog.ShowDialog(this);
        }

        /// <summary>
        /// After OK the stored login for the domain is replaced: every entry for it is removed, and
        /// one is added back only when Remember is ticked, a user name is set and a domain is
        /// named. Unticking Remember thus forgets the stored login. A null password is stored
        /// encrypted as an empty string, and the settings are saved even when nothing is re-added.
        /// </summary>
        private void btnCredentials_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_connectAsDialog.ShowDialog(this) != DialogResult.OK) return;

            string domainName = GetCurrentDomainName();

            Settings.Default.DomainLogins.RemoveAll(x => string.Equals(x.DomainName, domainName, StringComparison.CurrentCultureIgnoreCase));
            if (_connectAsDialog.RememberCredentials && _connectAsDialog.Username != null && domainName != string.Empty)
            {
                Settings.Default.DomainLogins.Add(new DomainLogin(domainName, _connectAsDialog.Username, SecurityUtils.EncryptString(_connectAsDialog.Password ?? string.Empty)));
            }

            Settings.Default.Save();
        }

        private void btnBrowseOUs_ItemClick(object sender, ItemClickEventArgs e)
        {
            _ouBrowserDialog.DomainName = GetCurrentDomainName();
            _ouBrowserDialog.Username = _connectAsDialog.Username;
            _ouBrowserDialog.Password = _connectAsDialog.Password;

            // With no domain chosen yet the DC selector opens first; PerformClick runs its handler
            // with its modal dialog, and if still no domain is chosen the OU browser is not shown.
            if (Settings.Default.SelectedDomains == null || Settings.Default.SelectedDomains.Count == 0)
            {
                btnSelectDCs.PerformClick();
                if (Settings.Default.SelectedDomains == null || Settings.Default.SelectedDomains.Count == 0)
                {
                    return;
                }
            }

            _ouBrowserDialog.DomainNames = Settings.Default.SelectedDomains;

            if (_ouBrowserDialog.ShowDialog(this) == DialogResult.OK)
            {
                // The chosen DNs are joined with the OU split character into the OU box.
                cbOUs.EditValue = string.Join(Settings.Default.OUsSplitCharacter.ToString(), _ouBrowserDialog.SelectedDNs.ToArray());
            }
        }

        private void btnSelectColumns_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A Custom choice is a string, so the cast gives null and the dialog opens without a
            // preset.
            _columnSelectorDialog.SelectedPresetColumnList = beiPresets.EditValue as PresetColumnList;
            _columnSelectorDialog.SelectedColumns = _selectedColumns;

            if (_columnSelectorDialog.ShowDialog(this) == DialogResult.OK)
            {
                _selectedColumns = _columnSelectorDialog.SelectedColumns;
                UpdateGridColumns();
            }

            // the presets may have been saved, renamed or deleted in the dialog
            InitPresetsList();
            // Runs after a cancel too, so the drop-down matches the columns still in use.
            SetPresetInDropDown(_columnsSettings.FindPresetByColumns(_selectedColumns));
        }

        /// <summary>
        /// Choosing a preset loads its columns. Choosing Custom opens the column selector, whose
        /// handler ends in SetPresetInDropDown; that detaches this handler while setting the value,
        /// so the call does not loop back here.
        /// </summary>
        private void beiPresets_EditValueChanged(object sender, EventArgs e)
        {
            var preset = beiPresets.EditValue as PresetColumnList;
            if (preset != null)
            {
                _selectedColumns = _columnsSettings.GetColumnsByIDs(preset.ColumnIDs);
                UpdateGridColumns();
            }
            else
            {
                // "Custom" was chosen: pick the columns
                btnSelectColumns.PerformClick();
            }
        }

        #endregion

        #region Query

        /// <summary>
        /// Checks the query inputs, snapshots them and starts bgwRetrieveData. The checks run in
        /// order, domain, DC, OU text, object class, columns, and only the first failure is shown.
        /// </summary>
        private void btnStart_ItemClick(object sender, ItemClickEventArgs e)
        {
            string ouText = Convert.ToString(cbOUs.EditValue).Trim();
            ObjectClass objectClass = GetSelectedObjectClasses();
            string error = null;

            if (Settings.Default.SelectedDomains == null || Settings.Default.SelectedDomains.Count == 0) error = Resources.ErrorNoDomainSelected;
            else if (Settings.Default.HtSelectedDCs == null || Settings.Default.HtSelectedDCs.Count == 0) error = Resources.ErrorNoDomainController;
            else if (ouText == string.Empty) error = Resources.ErrorNoOU;
            else if (objectClass == 0) error = Resources.ErrorNoObjectClass;
            else if (_selectedColumns == null || _selectedColumns.Count == 0) error = Resources.ErrorNoColumns;

            if (error != null)
            {
                XtraMessageBox.Show(this, error, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Copies are taken so the worker keeps a fixed set even if the settings change while
            // it runs.
            List<string> domains = Settings.Default.SelectedDomains.ToList();
            var dcs = new Dictionary<string, string>(Settings.Default.HtSelectedDCs);

            // each OU goes to the domain the OU browser found it in, else to the selected domain its DN names
            var ous = new Dictionary<string, string>();
            foreach (string ou in ouText.Split(Settings.Default.OUsSplitCharacter).Select(x => x.Trim()).Where(x => x != string.Empty))
            {
                string ouDomain;
                if (!_ouBrowserDialog.HtOUsDomainMapping.TryGetValue(ou, out ouDomain))
                {
                    // Example: "OU=Sales,DC=corp,DC=example,DC=com" gives "corp.example.com"; if a
                    // selected domain matches it ignoring case that spelling is used, otherwise
                    // the derived name. An OU without DC= parts maps to an empty name.
                    string dnDomain = string.Join(".", ou.Split(',').Select(x => x.Trim()).Where(x => x.StartsWith("DC=", StringComparison.OrdinalIgnoreCase)).Select(x => x.Substring(3)));
                    ouDomain = domains.FirstOrDefault(x => string.Equals(x, dnDomain, StringComparison.OrdinalIgnoreCase)) ?? dnDomain;
                }
                // Repeated OUs collapse into one key.
                ous[ou] = ouDomain;
            }

            string username = null;
            string password = null;
            // A blank user name sends null for both user name and password.
            if (_connectAsDialog.Username != null && _connectAsDialog.Username.Trim() != string.Empty)
            {
                username = _connectAsDialog.Username.Trim();
                password = _connectAsDialog.Password;
            }

            _reportButtonClicked = false;
            // Recorded so that Stop knows which worker to cancel.
            _activeBgWorker = bgwRetrieveData;
            tabControl.SelectedTabPage = tabPageResult;

            SetActionsButtonsState(false);
            beiDomains.Enabled = btnSelectDCs.Enabled = btnCredentials.Enabled = btnBrowseOUs.Enabled = btnObjectsUsers.Enabled = btnObjectsComputers.Enabled = beiPresets.Enabled = btnSelectColumns.Enabled = cbOUs.Enabled = bbiReports.Enabled = false;
            btnStop.Enabled = true;
            lblStatus.Caption = Resources.StatusInitializing;

            // DoWork and RunWorkerCompleted cast these back by position 0 to 6, so the order must
            // stay the same.
            bgwRetrieveData.RunWorkerAsync(new object[] { domains, dcs, ous, username, password, objectClass, _selectedColumns });
        }

        /// <summary>
        /// Only requests cancellation; the controls are restored by the completion handler once the
        /// retrieval notices the request.
        /// </summary>
        private void btnStop_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (_activeBgWorker == null) return;

            btnStop.Enabled = false;
            lblStatus.Caption = Resources.StatusCancelling;
            _activeBgWorker.CancelAsync();
        }

        /// <summary>
        /// Runs on the worker thread. RetrieveData gets the worker and event args so it can report
        /// progress and flag cancellation; an exception thrown here reaches RunWorkerCompleted as
        /// e.Error.
        /// </summary>
        private void bgWorkerRetrieveData_DoWork(object sender, DoWorkEventArgs e)
        {
            var args = (object[])e.Argument;
            ADUtilities.UserLogonData = null; // the per-DC lastLogon pop-up shows this run only

            List<string> successfullDCs;
            List<DCRetrievalError> dcErrors;

            DataTable table = ADUtilities.RetrieveData((List<string>)args[0], (Dictionary<string, string>)args[1], (Dictionary<string, string>)args[2],
                (string)args[3], (string)args[4], (ObjectClass)args[5], (List<Column>)args[6], Settings.Default.DirectorySearcherClientTimeout,
                (BackgroundWorker)sender, e, out successfullDCs, out dcErrors);

            // A cancelled run leaves Result unset; the completion handler checks Cancelled before
            // reading it.
            if (e.Cancel) return;

            // The original arguments travel with the result so the completion handler can record
            // the query that succeeded.
            e.Result = new object[] { table, successfullDCs, dcErrors, args };
        }

        private void bgWorkerRetrieveData_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState is either an ADRetrievalProgress or a plain status string; anything else
            // is ignored.
            var progress = e.UserState as ADRetrievalProgress;
            if (progress == null)
            {
                if (e.UserState is string) lblStatus.Caption = (string)e.UserState;
                return;
            }

            switch (progress.RetrievalStatus)
            {
                case ADRetrievalStatus.RetrievingDomainControllers:
                    lblStatus.Caption = Resources.StatusRetrievingDomainControllers;
                    break;
                case ADRetrievalStatus.RetrievingObjects:
                    lblStatus.Caption = string.Format(Resources.StatusRetrieving, progress.CurrentDC, progress.ObjectsRetrieved);
                    break;
                case ADRetrievalStatus.UpdatingNonReplicatedAttributes:
                    // Share of retrieved objects already updated, with the decimal cast avoiding
                    // integer division. Example: 250 of 1000 gives 25. With none retrieved it
                    // shows 100 instead of dividing by zero.
                    int percentage = progress.ObjectsRetrieved == 0 ? 100 : Convert.ToInt32(((decimal)progress.ObjectsUpdated / progress.ObjectsRetrieved) * 100);
                    lblStatus.Caption = string.Format(Resources.StatusUpdating, progress.CurrentDC, progress.ObjectsUpdated, progress.ObjectsRetrieved, percentage);
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread whatever the outcome. Inputs are unlocked first; action and export
        /// buttons are left to GridRowCountChanged, which enables them by row count.
        /// </summary>
        private void bgWorkerRetrieveData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _activeBgWorker = null;
            beiDomains.Enabled = btnSelectDCs.Enabled = btnCredentials.Enabled = btnObjectsUsers.Enabled = btnObjectsComputers.Enabled = beiPresets.Enabled = btnSelectColumns.Enabled = cbOUs.Enabled = bbiReports.Enabled = true;
            btnBrowseOUs.Enabled = Settings.Default.SelectedDomains != null && Settings.Default.SelectedDomains.Count > 0;
            btnStop.Enabled = false;
            btnStart.Enabled = true;

            // Error and Cancelled are checked before Result because reading Result throws in
            // either case. The grid keeps the data of the previous run.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                GridRowCountChanged(gvResults);
                lblStatus.Caption = Resources.Error;
                return;
            }

            if (e.Cancelled)
            {
                GridRowCountChanged(gvResults);
                lblStatus.Caption = Resources.StatusCancelled;
                return;
            }

            var result = (object[])e.Result;
            var table = (DataTable)result[0];
            var successfullDCs = (List<string>)result[1];
            var dcErrors = (List<DCRetrievalError>)result[2];
            var args = (object[])result[3];

            var domains = (List<string>)args[0];
            string currentDomainName = GetCurrentDomainName();
            // The domain box's entry is kept if it was among those queried, else the first queried
            // domain. Example: box "CORP.local" with "corp.local" and "other" queried keeps
            // "CORP.local".
            _lastSuccessfullDomainName = domains.Contains(currentDomainName, StringComparer.CurrentCultureIgnoreCase) ? currentDomainName : domains[0];
            // Only the DCs that answered are recorded, not every one that was asked.
            _lastSuccessfullDCs = successfullDCs.ToArray();
            _lastSuccessfullOUs = ((Dictionary<string, string>)args[2]).Keys.ToArray();
            _lastSuccessfullUsername = (string)args[3];
            _lastSuccessfullPassword = (string)args[4];
            _lastSuccessfullObjectClass = (ObjectClass)args[5];
            _lastSuccessfullColumnsIDs = ColumnsSettings.GetColumnsIDs((List<Column>)args[6]);

            // The OU history stores the box text as typed, not the parsed list; reloading with
            // false keeps the current choice.
            SaveOUToHistory(Convert.ToString(cbOUs.EditValue));
            LoadOUsFromHistory(false);
            SaveDomainToHistory(_lastSuccessfullDomainName);

            gcResults.DataSource = table;
            btnFilter.Enabled = beiQuickFilters.Enabled = true;
            // The clear button starts disabled because the new data carries no quick filter yet.
            btnClearQuickFilter.Enabled = false;
            GridRowCountChanged(gvResults);

            // DC failures do not discard the results; they are listed as "DC: message" lines after
            // the grid is filled.
            if (dcErrors.Count > 0)
            {
                string failedDCs = string.Join(Environment.NewLine, dcErrors.Select(x => string.Format("{0}: {1}", x.DC, x.ErrorMessage)).ToArray());
                XtraMessageBox.Show(this, Resources.WarningDCsCouldNotBeContacted + Environment.NewLine + failedDCs, Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region Quick filters, grid

        private void beiQuickFilters_EditValueChanged(object sender, EventArgs e)
        {
            // Apply is enabled once any filter type is chosen; the days box only for the five
            // types that take a number of days. A null selection falls to the default case.
            var selectedItem = beiQuickFilters.EditValue as QuickFiltersComboBoxItem;

            btnApplyQuickFilter.Enabled = selectedItem != null;

            switch (selectedItem != null ? selectedItem.FilterType : (QuickFilterType?)null)
            {
                case QuickFilterType.NotLoggedOnInXDays:
                case QuickFilterType.LoggedOnInXDays:
                case QuickFilterType.PasswordExpiresInLessThanXDays:
                case QuickFilterType.PasswordExpiresInMoreThanXDays:
                case QuickFilterType.AccountExpiresInTheNextXDays:
                    beiQuickFilterDays.Enabled = true;
                    break;
                default:
                    beiQuickFilterDays.Enabled = false;
                    break;
            }
        }

        private void btnFilter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the filter editor of the active tab's grid, which need not be the result grid.
            _activeTabGrid.ShowFilterEditor(null);
        }

        /// <summary>
        /// Replaces the built-in editor for the result grid with the application's dialog in
        /// unbound mode, listing the selected columns and starting from the active filter; the
        /// filter changes only on OK.
        /// </summary>
        private void gvResults_FilterEditorCreated(object sender, FilterControlEventArgs e)
        {
            e.ShowFilterEditor = false;
            GridFilterEditorDialog filterEditorDialog = new GridFilterEditorDialog
            {
                Mode = GridFilterEditorDialog.GridFilterEditorMode.Unbound,
                UnboundColumns = _selectedColumns,
                FilterString = gvResults.ActiveFilterString,
                ColumnsSettings = _columnsSettings
            };

            if (filterEditorDialog.ShowDialog(this) == DialogResult.OK)
            {
                gvResults.ActiveFilterString = filterEditorDialog.FilterString;
            }
        }

        private void gvResults_RowCountChanged(object sender, EventArgs e)
        {
            GridRowCountChanged(gvResults);
        }

        /// <summary>
        /// Negative handles, such as the auto-filter row and group rows, get no menu. MousePosition
        /// is in screen coordinates, as ShowPopup is given it.
        /// </summary>
        private void gvResults_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // Check if a row is right-clicked
            if (e.HitInfo.InRow && e.HitInfo.RowHandle >= 0)
            {
                gridContextMenu.ShowPopup(MousePosition);
            }
        }

        #endregion
    }
}
