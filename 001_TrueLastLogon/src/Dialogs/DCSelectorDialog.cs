/*
 * Shows a dialog for picking the domains and domain controllers the rest of the program will use,
 * with the choice kept in Settings.Default. On load, the lists either come from an Active
 * Directory search or are rebuilt from saved settings. The search runs in
 * ADUtilities.GetDomainsAndDcs on a BackgroundWorker, using the credentials set through the
 * properties. The completion handler fills both lists and caches the DC-to-domain and
 * domain-status tables in fields. Check handlers keep the lists in step: checking a domain sets
 * its DCs, and unchecking the last checked DC of a domain unchecks that domain. OK writes the
 * selection and the DC list back to settings, unless ShowError last recorded an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Forms;
using TrueLastLogon.Properties;
using TrueLastLogon.Tracing;
using TrueLastLogon.UserSettings;

namespace TrueLastLogon.Dialogs
{
    public class DCSelectorDialog : XtraForm
    {
        // When credentials change, we need to refresh the domain and DC lists.
        private bool _mustRefresh;

        // Reference to the main Application Form.
        private readonly FrmMain _main;

        // Domain controller search credentials.
        private string _domainName;
        private string _username;
        private string _password;

        /// <summary>
        /// Maps each DC's list value (the Value side of dcList) to its domain name; null until a
        /// search finishes in this instance, which Load uses to decide whether to search.
        /// </summary>
        private Hashtable _htDCsWithDomain;
        /// <summary>
        /// Maps a domain name to a bool saying whether its list item may be checked.
        /// </summary>
        private Hashtable _htDomainStatus;
        /// <summary>
        /// Holds only the outcome of the most recent ShowError call, from a text edit or from the
        /// Get* methods alike.
        /// </summary>
        private bool isErrorOnForm;
        /// <summary>
        /// Key is the text shown for a DC and Value is the DC value used in lookups and saved as
        /// the selection.
        /// </summary>
        private Dictionary<string, string> dcList;

        private System.ComponentModel.IContainer components = null;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private CheckedListBoxControl clbDomainControllers;
        private SimpleButton btnDcSelectAll;
        private SimpleButton btnDcSelectNone;
        private LabelControl lblDomainLabel;
        private LabelControl lblDomain;
        private CheckedListBoxControl clbDomains;
        private System.ComponentModel.BackgroundWorker bgwRetrieveDomainAndDcs;
        private LabelControl labelControl1;
        private SimpleButton btnDomSelectNone;
        private SimpleButton btnDomSelectAll;
        private CheckBox cbSpecifyDomain;
        private TextBox txtDomain;
        private TextBox txtDc;
        private CheckBox cbSpecifyDC;
        private ErrorProvider errorProvider;

        // Property container for Domain Controller search credentials. When the values entered are new,
        // the _mustRefresh flag is set to true so that new search will be performed.
        public string DomainName
        {
            get { return _domainName; }
            set
            {
                // Compared trimmed and lower-cased, so changing "Corp.Local " to "corp.local" does
                // not force a search. Going from null to "" does, because null and "" differ.
                string oldValue = DomainName?.Trim().ToLower();
                if (value?.Trim().ToLower() != oldValue) _mustRefresh = true;
                _domainName = value;
            }
        }

        public string Username
        {
            get { return _username; }
            set
            {
                string oldValue = Username?.Trim().ToLower();
                if (value?.Trim().ToLower() != oldValue) _mustRefresh = true;
                _username = value;
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                // Unlike the other two properties, the password is compared exactly, so a change
                // in case or spacing alone forces a new search.
                if (value != Password) _mustRefresh = true;
                _password = value;
            }
        }

        public DCSelectorDialog(FrmMain main = null)
        {
            InitializeComponent();

            clbDomains.Enabled = true;

            // The manual-entry boxes stay disabled until their "specify" check boxes are ticked.
            txtDc.Enabled = txtDomain.Enabled = false;
            _main = main;

            // Initialize the DC-to-domain map if it hasn't already been initialized.
            if (Settings.Default.HtSelectedDCs == null)
                Settings.Default.HtSelectedDCs = new HtSelectedDCs();
        }

        private void DCSelectorDialog_Load(object sender, EventArgs e)
        {
            // If flag is set, or the DC-to-domain map was never filled, refresh the domain list from AD.
            if (_mustRefresh || _htDCsWithDomain == null)
            {
                // The search is asynchronous, so the lists are filled later in
                // bgwRetrieveDomainAndDcs_RunWorkerCompleted rather than here.
                RetrieveDomains();
            }
            else if (Settings.Default.DcsWithStatus != null)
            {
                // A copy is bound so that btnOK_Click can clear and refill DcsWithStatus from
                // dcList without touching the bound data. The domain list is not refilled on this
                // path: it still holds the items from the earlier search in this same instance.
                dcList = new Dictionary<string, string>(Settings.Default.DcsWithStatus);
                clbDomainControllers.DataSource = dcList;
                clbDomainControllers.DisplayMember = "Key";
                clbDomainControllers.ValueMember = "Value";

                CheckDomains(Settings.Default.SelectedDomains);
                CheckDCs(Settings.Default.SelectedDCs);
            }
        }

        // BACKGROUND WORKER: Method for retrieving domains and DCs
        private void RetrieveDomains()
        {
            // Wait on any previous background thread still running. Do not propagate any exceptions.
            while (bgwRetrieveDomainAndDcs.IsBusy) Application.DoEvents();

            // Clear controls and disable user input during background operation.
            clbDomains.Items.Clear();
            // These stay disabled until the completion handler decides which ones have data to act
            // on.
            clbDomains.Enabled =
                btnDcSelectAll.Enabled =
                    btnDcSelectNone.Enabled = btnCancel.Enabled = btnOK.Enabled = false;
            // Placeholder item that the completion handler removes with Items.Clear before adding
            // real domains.
            clbDomains.Items.Add(Resources.PleaseWait);

            // Get and sanitize Domain Controller search credentials from form.
            string username = null;
            string password = null;
            // A password is passed only with a non-blank username. A blank username sends null for
            // both, whatever the Password property holds.
            if (Username != null && Username.Trim() != string.Empty)
            {
                username = Username.Trim();
                password = Password;
            }

            // Kick off background thread to search for Domain Controllers. Pass it username and password
            // to use in AD search.
            bgwRetrieveDomainAndDcs.RunWorkerAsync(new object[] { username, password });
        }

        private void bgwRetrieveDomainAndDcs_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Perform AD search for all accessible domains and domain controllers using the passed 
            // credentials.
            object[] credentials = (object[])e.Argument;
            // Argument order matches the array built in RetrieveDomains: username first, then
            // password.
            string username = (string)credentials[0];
            string password = (string)credentials[1];
            // An exception thrown here does not escape. It reaches the completion handler as
            // e.Error.
            e.Result = ADUtilities.GetDomainsAndDcs(username, password);
        }

        // Called from the GUI thread after the background thread is completed. This method processes
        // the search for domains and domain controllers.
        private void bgwRetrieveDomainAndDcs_RunWorkerCompleted(Object sender,
            System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Clears the "please wait" placeholder in both the error and success paths.
            clbDomains.Items.Clear();

            // Handle any exceptions.
            if (e.Error != null)
            {
                Logger.Write(e.Error);
                XtraMessageBox.Show(this, e.Error.Message, Resources.Error,
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                // On a failed search the dialog closes right after the message. Closing also runs
                // the FormClosing wait, which returns at once because the worker is no longer
                // busy.
                Close();
            }
            else
            {
                // Process results. For details of return types, refer to ADUtilities.cs: 
                // GetDomainsAndDcs(Username, Password).
                object[] args = (object[])e.Result;
                if (args != null && args.Length > 1)
                {
                    List<string> domains =
                        (List<string>)args[0];
                    dcList =
                        (Dictionary<string, string>)args[1];
                    // The result is read by position: domain names, display-to-value DC map,
                    // DC-to-domain table, then domain status table.
                    _htDCsWithDomain = (Hashtable)args[2];
                    _htDomainStatus = (Hashtable)args[3];

                    if (domains.Count > 0)
                    {
                        // Add domains to display list.
                        foreach (var domain in domains)
                            clbDomains.Items.Add(domain);

                        // Domains missing from _htDomainStatus keep the default enabled state.
                        // Listed ones follow their bool, so a false entry cannot be checked by the
                        // user.
                        clbDomains.Enabled = true;

                        // Enable or disable domains according to their status.
                        foreach (var item in clbDomains.Items.Cast<CheckedListBoxItem>().Where(item => _htDomainStatus.ContainsKey(item.Value)))
                            item.Enabled = (bool)_htDomainStatus[item.Value];

                        // Cleared only after a successful search, so the next Load can reuse the
                        // cached lists instead of searching again.
                        _mustRefresh = false;
                    }

                    // Enable domain select all/none buttons only if we have some domains to work with.
                    btnDomSelectAll.Enabled = btnDomSelectNone.Enabled = (domains.Count > 0);

                    // Restore domains selected
                    if (Settings.Default.SelectedDomains != null && Settings.Default.SelectedDomains.Count > 0)
                        CheckDomains(Settings.Default.SelectedDomains);

                    // populate form with search results.
                    clbDomainControllers.DataSource = dcList;
                    clbDomainControllers.DisplayMember = "Key";
                    clbDomainControllers.ValueMember = "Value";

                    _mustRefresh = false;

                    // Enable controls when we are finished:
                    // Enable (1) OK and (2) DC select All/None buttons only if we have domain controllers.
                    // The reason being that there may be some advanced search criteria that we are unaware
                    // of that will reduce the number of return results.
                    btnOK.Enabled = btnDcSelectAll.Enabled = btnDcSelectNone.Enabled = (_htDCsWithDomain.Count > 0);

                    // Restore DCs selected
                    if (Settings.Default.SelectedDCs != null && Settings.Default.SelectedDCs.Count > 0)
                        CheckDCs(Settings.Default.SelectedDCs);
                }
            }

            // Unconditional enabling of controls
            clbDomainControllers.Enabled = btnCancel.Enabled = true;
        }

        private void btnDcSelectAll_Click(object sender, EventArgs e)
        {
            // Check all DC checkboxes.
            clbDomainControllers.CheckAll();
        }

        private void btnDcSelectNone_Click(object sender, EventArgs e)
        {
            // Clear DC checkboxes.
            clbDomainControllers.UnCheckAll();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Save selection to user settings
            Settings.Default.SelectedDomains = (SelectedDomains)GetCheckedDomains();
            Settings.Default.SelectedDCs = (SelectedDCs)GetCheckedDCs();
            // The saved DC list is replaced as a whole with the current dcList, so the next Load
            // without a fresh search shows exactly these DCs.
            if (Settings.Default.DcsWithStatus == null) Settings.Default.DcsWithStatus = new DCsWithStatus();
            else Settings.Default.DcsWithStatus.Clear();

            foreach (KeyValuePair<string, string> pair in dcList)
                Settings.Default.DcsWithStatus.Add(pair.Key, pair.Value);

            // Do not close the Select DCs form if getting checked DCs failed
            if (isErrorOnForm)
                DialogResult = DialogResult.None;

            // Finished, dismiss dialog.
            else
            {
                if (_main != null)
                    _main.btnBrowseOUs.Enabled = Settings.Default.SelectedDomains.Count > 0;

                Settings.Default.Save();
                DialogResult = DialogResult.OK;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Remove check marks and dismiss without saving selection.
            clbDomainControllers.UnCheckAll();
            // Puts the DC checks back to the last saved selection, so reopening this same dialog
            // instance shows what was last accepted rather than the abandoned edits. Domain checks
            // are not restored here.
            CheckDCs(Settings.Default.SelectedDCs);
            DialogResult = DialogResult.Cancel;
        }

        private void DCSelectorDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Wait on any previous background thread still running. Do not propagate any exceptions.
            while (bgwRetrieveDomainAndDcs.IsBusy) Application.DoEvents();
        }

        private void clbDomains_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // Toggle the state of the DCs sharing the clicked domain.
            CheckedListBoxControl checkedList = sender as CheckedListBoxControl;
            if (checkedList != null)
            {
                CheckedListBoxItem item = checkedList.Items[e.Index];
                // e.State is the domain's new state, and every DC belonging to that domain is
                // given the same state.
                SetDCsCheckedState(item.Value.ToString(), e.State);
            }
        }

        private void SetDCsCheckedState(string domain, CheckState state)
        {
            domain = domain.ToLower();
            for (int i = 0; i < clbDomainControllers.ItemCount; i++)
            {
                // A search starts at every index, so each matching DC is found at least by the
                // search that begins on it. The domain of an item is looked up through its value
                // in _htDCsWithDomain and compared without regard to case.
                int foundIndex = clbDomainControllers.FindItem(i, true,
                        (le) => le.IsFound = string.Equals(Convert.ToString(_htDCsWithDomain[le.ItemValue]), domain, StringComparison.OrdinalIgnoreCase));

                if (foundIndex > -1)
                    clbDomainControllers.SetItemCheckState(foundIndex, state);
            }
        }

        private void SetDomainsCheckedState(string domain, CheckState state)
        {
            domain = domain.ToLower();
            foreach (CheckedListBoxItem item in clbDomains.Items)
            {
                // Compares lower-cased values for an exact match, so "corp.local" never matches
                // "eu.corp.local".
                if (item.Value.ToString().ToLower() == domain)
                    item.CheckState = state;
            }
        }

        private void SetDomainsCheckedState(CheckState state)
        {
            foreach (CheckedListBoxItem item in clbDomains.Items)
                item.CheckState = state;
        }

        private void clbDomainControllers_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            // If checking, nothing to do
            if (e.State != CheckState.Unchecked) return;

            // If unchecking, check to see if it was the last checked DC under that domain
            // If so, then we need to uncheck the containing domain
            CheckedListBoxControl checkedList = sender as CheckedListBoxControl;
            if (checkedList == null) return;
            var item = (KeyValuePair<string, string>)checkedList.GetItem(e.Index);

            // if none at all are checked, uncheck every domain
            if (clbDomainControllers.CheckedItems.Count == 0)
            {
                SetDomainsCheckedState(e.State);
                return;
            }

            // The DC value is mapped to a domain by suffix match against the domain list, not
            // through _htDCsWithDomain.
            string domainName = GetDomainName(item.Value);
            bool lastDCCheckedInDomain = true;

            // When finding a checked item that ends with domain, we are done.
            foreach (KeyValuePair<string, string> checkedItem in checkedList.CheckedItems)
            {
                // A checked DC counts as the same domain if its lower-cased value ends with the
                // domain name. When GetDomainName returned "", every checked DC matches, so no
                // domain is unchecked.
                if (!checkedItem.Value.ToLower().EndsWith(domainName)) continue;
                lastDCCheckedInDomain = false;
                break;
            }

            // if this was the last one checked.. uncheck the containing domain.
            if (lastDCCheckedInDomain)
                SetDomainsCheckedState(domainName, CheckState.Unchecked);
        }

        private void cbSpecifyDomain_CheckedChanged(object sender, EventArgs e)
        {
            txtDomain.Enabled = cbSpecifyDomain.Checked;
            // With a typed domain, OK is enabled even when the search found no DCs.
            if (cbSpecifyDomain.Checked) btnOK.Enabled = true;

            clbDomains.Enabled = !cbSpecifyDomain.Checked;
            btnDomSelectAll.Enabled = !cbSpecifyDomain.Checked;
            btnDomSelectNone.Enabled = !cbSpecifyDomain.Checked;


            if (cbSpecifyDomain.Checked) return;
            // Called without a message, this clears the box's error icon and resets isErrorOnForm
            // when manual domain entry is turned off.
            ShowError(txtDomain);
        }

        private void cbSpecifyDC_CheckedChanged(object sender, EventArgs e)
        {
            txtDc.Enabled = cbSpecifyDC.Checked;
            if (cbSpecifyDC.Checked) btnOK.Enabled = true;

            clbDomainControllers.Enabled = !cbSpecifyDC.Checked;
            btnDcSelectAll.Enabled = !cbSpecifyDC.Checked;
            btnDcSelectNone.Enabled = !cbSpecifyDC.Checked;

            if (cbSpecifyDC.Checked) return;
            // Turning manual DC entry off clears its error icon and the error flag in the same
            // way.
            ShowError(txtDc);
        }

        private void txtDomain_TextChanged(object sender, EventArgs e)
        {
            // Only a truly empty box is flagged here. Whitespace passes until GetCheckedDomains
            // trims it on OK.
            if (String.IsNullOrEmpty(txtDomain.Text))
                ShowError(txtDomain, Resources.ErrorMsgNoDomain);
            else
                ShowError(txtDomain, null);
        }

        private void txtDc_TextChanged(object sender, EventArgs e)
        {
            // Same rule as the domain box: whitespace passes here and is caught after trimming in
            // GetCheckedDCs.
            if (String.IsNullOrEmpty(txtDc.Text))
                ShowError(txtDc, Resources.ErrorMsgNoDC);
            else
                ShowError(txtDc, null);
        }

        private void btnDomSelectAll_Click(object sender, EventArgs e)
        {
            // Check all enabled domain checkboxes.
            foreach (CheckedListBoxItem item in clbDomains.Items)
                item.CheckState = item.Enabled ? CheckState.Checked : CheckState.Unchecked;
        }

        private void btnDomSelectNone_Click(object sender, EventArgs e)
        {
            // Clear domain checkboxes.
            clbDomains.UnCheckAll();
        }

        private void CheckDomains(ICollection<string> domains)
        {
            // Clears every check first, so domains missing from the saved collection end up
            // unchecked.
            clbDomains.UnCheckAll();

            // Check all domains stored in the setting file
            if (domains != null && domains.Count > 0)
            {
                foreach (CheckedListBoxItem item in clbDomains.Items)
                    item.CheckState = (domains.Contains((string)item.Value)) ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        private void CheckDCs(ICollection<string> dcs)
        {
            clbDomainControllers.UnCheckAll();
            clbDomainControllers.UnCheckAll();
            // Check all DCs stored in the setting file
            if (dcs == null || dcs.Count <= 0) return;

            // Same search-at-every-index pattern as SetDCsCheckedState, matching each item's value
            // against the saved DC values.
            for (int i = 0; i < clbDomainControllers.ItemCount; i++)
            {
                int foundIndex = clbDomainControllers.FindItem(i, true,
                    (le) => le.IsFound = ((IEnumerable<object>)dcs).Contains(le.ItemValue));

                if (foundIndex > -1)
                    clbDomainControllers.SetItemCheckState(foundIndex, CheckState.Checked);
            }
        }

        private List<string> GetCheckedDCs()
        {
            var selectedDCs = new SelectedDCs();
            // The saved DC-to-domain table is rebuilt from scratch on each OK, so DCs that are no
            // longer chosen drop out of it.
            Settings.Default.HtSelectedDCs.Clear();

            if (!cbSpecifyDC.Checked)
            {
                foreach (KeyValuePair<string, string> item in clbDomainControllers.CheckedItems)
                {
                    selectedDCs.Add(item.Value);
                    // Guards against adding the same key twice when two checked entries share a
                    // value.
                    if (!Settings.Default.HtSelectedDCs.ContainsKey(item.Value))
                    {
                        // Takes the domain from the search results, so this path needs
                        // _htDCsWithDomain filled by a completed search in this instance.
                        var domain = _htDCsWithDomain[item.Value].ToString();
                        Settings.Default.HtSelectedDCs.Add(item.Value, domain);
                    }
                }
            }

            // If user choose to specify DC name
            else
            {
                if (String.IsNullOrEmpty(txtDc.Text.Trim()))
                    ShowError(txtDc, Resources.ErrorMsgNoDC);

                else
                {
                    selectedDCs.Add(txtDc.Text.Trim());
                    // A typed DC is mapped to whatever is in the domain box, even when manual
                    // domain entry is not ticked.
                    Settings.Default.HtSelectedDCs.Add(txtDc.Text.Trim(), txtDomain.Text.Trim());
                }

            }
            return selectedDCs;
        }

        private List<string> GetCheckedDomains()
        {
            var selectedDomains = new SelectedDomains();

            // If user choose to specify domain name
            if (cbSpecifyDomain.Checked)
            {
                // An empty typed domain yields an empty list and sets the error flag that stops
                // btnOK_Click from closing the dialog.
                if (String.IsNullOrEmpty(txtDomain.Text.Trim()))
                    ShowError(txtDomain, Resources.ErrorMsgNoDomain);
                else
                    selectedDomains.Add(txtDomain.Text.Trim());
            }

            else
                selectedDomains.AddRange(from CheckedListBoxItem item in clbDomains.CheckedItems select (string)item.Value);

            return selectedDomains;
        }

        private string GetDomainName(string dc)
        {
            // Returns "" when no domain in the list is a suffix of the DC value.
            string result = "";
            dc = dc.ToLower();

            // Loop through the domain list and keep the last
            // domain that the DC name ends with
            foreach (var domainItem in clbDomains.Items.Cast<CheckedListBoxItem>().Where(domainItem =>
                dc.EndsWith(domainItem.Value.ToString().ToLower())))
            {
                // Each later suffix match overwrites the earlier one, so list order decides. With
                // "eu.corp.local" listed before "corp.local", "dc1.eu.corp.local" gives
                // "corp.local".
                result = domainItem.Value.ToString().ToLower();
            }
            return result;
        }

        // If there's error, mark info as invalid, we don't want the form to be closed then
        // if there are any error
        private void ShowError(Control control, string errorMsg = null)
        {
            // A null message both clears the icon and marks the form valid, so this flag follows
            // the last call on any control.
            isErrorOnForm = errorMsg != null;
            errorProvider.SetError(control, errorMsg);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the container that owns the ErrorProvider before the base form is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler used above. It also sets OK and Cancel
        /// as the form's Accept and Cancel buttons, so Enter and Escape go through btnOK_Click and
        /// btnCancel_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DCSelectorDialog));
            this.btnCancel = new SimpleButton();
            this.btnOK = new SimpleButton();
            this.clbDomainControllers = new CheckedListBoxControl();
            this.btnDcSelectAll = new SimpleButton();
            this.btnDcSelectNone = new SimpleButton();
            this.lblDomainLabel = new LabelControl();
            this.lblDomain = new LabelControl();
            this.clbDomains = new CheckedListBoxControl();
            this.bgwRetrieveDomainAndDcs = new System.ComponentModel.BackgroundWorker();
            this.labelControl1 = new LabelControl();
            this.btnDomSelectNone = new SimpleButton();
            this.btnDomSelectAll = new SimpleButton();
            this.cbSpecifyDomain = new CheckBox();
            this.txtDomain = new TextBox();
            this.txtDc = new TextBox();
            this.cbSpecifyDC = new CheckBox();
            this.errorProvider = new ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.clbDomainControllers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbDomains)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // clbDomainControllers
            // 
            resources.ApplyResources(this.clbDomainControllers, "clbDomainControllers");
            this.clbDomainControllers.CheckOnClick = true;
            this.clbDomainControllers.Name = "clbDomainControllers";
            this.clbDomainControllers.SelectionMode = SelectionMode.None;
            this.clbDomainControllers.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbDomainControllers_ItemCheck);
            // 
            // btnDcSelectAll
            // 
            resources.ApplyResources(this.btnDcSelectAll, "btnDcSelectAll");
            this.btnDcSelectAll.Name = "btnDcSelectAll";
            this.btnDcSelectAll.Click += new EventHandler(this.btnDcSelectAll_Click);
            // 
            // btnDcSelectNone
            // 
            resources.ApplyResources(this.btnDcSelectNone, "btnDcSelectNone");
            this.btnDcSelectNone.Name = "btnDcSelectNone";
            this.btnDcSelectNone.Click += new EventHandler(this.btnDcSelectNone_Click);
            // 
            // lblDomainLabel
            // 
            resources.ApplyResources(this.lblDomainLabel, "lblDomainLabel");
            this.lblDomainLabel.Name = "lblDomainLabel";
            // 
            // lblDomain
            // 
            resources.ApplyResources(this.lblDomain, "lblDomain");
            this.lblDomain.AutoEllipsis = true;
            this.lblDomain.Name = "lblDomain";
            // 
            // clbDomains
            // 
            resources.ApplyResources(this.clbDomains, "clbDomains");
            this.clbDomains.CheckOnClick = true;
            this.clbDomains.Name = "clbDomains";
            this.clbDomains.SelectionMode = SelectionMode.None;
            this.clbDomains.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(this.clbDomains_ItemCheck);
            // 
            // bgwRetrieveDomainAndDcs
            // 
            this.bgwRetrieveDomainAndDcs.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwRetrieveDomainAndDcs_DoWork);
            this.bgwRetrieveDomainAndDcs.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwRetrieveDomainAndDcs_RunWorkerCompleted);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // btnDomSelectNone
            // 
            resources.ApplyResources(this.btnDomSelectNone, "btnDomSelectNone");
            this.btnDomSelectNone.Name = "btnDomSelectNone";
            this.btnDomSelectNone.Click += new EventHandler(this.btnDomSelectNone_Click);
            // 
            // btnDomSelectAll
            // 
            resources.ApplyResources(this.btnDomSelectAll, "btnDomSelectAll");
            this.btnDomSelectAll.Name = "btnDomSelectAll";
            this.btnDomSelectAll.Click += new EventHandler(this.btnDomSelectAll_Click);
            // 
            // cbSpecifyDomain
            // 
            resources.ApplyResources(this.cbSpecifyDomain, "cbSpecifyDomain");
            this.cbSpecifyDomain.Name = "cbSpecifyDomain";
            this.cbSpecifyDomain.UseVisualStyleBackColor = true;
            this.cbSpecifyDomain.CheckedChanged += new EventHandler(this.cbSpecifyDomain_CheckedChanged);
            // 
            // txtDomain
            // 
            resources.ApplyResources(this.txtDomain, "txtDomain");
            this.txtDomain.Name = "txtDomain";
            this.txtDomain.TextChanged += new EventHandler(this.txtDomain_TextChanged);
            // 
            // txtDc
            // 
            resources.ApplyResources(this.txtDc, "txtDc");
            this.txtDc.Name = "txtDc";
            this.txtDc.TextChanged += new EventHandler(this.txtDc_TextChanged);
            // 
            // cbSpecifyDC
            // 
            resources.ApplyResources(this.cbSpecifyDC, "cbSpecifyDC");
            this.cbSpecifyDC.Name = "cbSpecifyDC";
            this.cbSpecifyDC.UseVisualStyleBackColor = true;
            this.cbSpecifyDC.CheckedChanged += new EventHandler(this.cbSpecifyDC_CheckedChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // DCSelectorDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.txtDc);
            this.Controls.Add(this.cbSpecifyDC);
            this.Controls.Add(this.txtDomain);
            this.Controls.Add(this.cbSpecifyDomain);
            this.Controls.Add(this.btnDomSelectNone);
            this.Controls.Add(this.btnDomSelectAll);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.clbDomains);
            this.Controls.Add(this.lblDomainLabel);
            this.Controls.Add(this.btnDcSelectNone);
            this.Controls.Add(this.btnDcSelectAll);
            this.Controls.Add(this.clbDomainControllers);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblDomain);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DCSelectorDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.DCSelectorDialog_FormClosing);
            this.Load += new EventHandler(this.DCSelectorDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.clbDomainControllers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clbDomains)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
