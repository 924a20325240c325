/*
 * Reads user and computer accounts from every domain controller into one DataTable, with one row
 * per distinguished name. The first DC that answers builds the rows. Each later DC only merges the
 * attributes marked NonReplicated: dates keep the newest value, counts are summed, and static
 * scratch fields track which DC reported the newest logon. Password expiry is worked out per row
 * from the domain policy, or from a fine-grained policy object, using the domain and credentials
 * that RetrieveData or RefreshDataRow last stored in static fields. The remaining methods change
 * single accounts, list domains, DCs, containers and groups, and read policy values, each by
 * opening its own DirectoryEntry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Helpers;
using TrueLastLogon.Tracing;
using TrueLastLogon.Properties;

namespace TrueLastLogon.ActiveDirectory
{
    public class ADUtilities
    {
        /// <summary>
        /// The domain name and credentials below are stored by RetrieveData and RefreshDataRow and
        /// read later by GetPasswordExpiryDate, which has no parameters for them; they hold
        /// whatever the most recent retrieval or refresh set and are shared by every caller in the
        /// process.
        /// </summary>
        private static string _domain;
        private static string _dirUser;
        private static string _dirPass;
        /// <summary>
        /// Holds the search base of the FillTableFromPath call in progress; that method's using
        /// block disposes it when the path has been read.
        /// </summary>
        private static DirectoryEntry _dirEntry;

        private const string LDAPPathRoot = "LDAP://";

        /// <summary>
        /// Matches organizational units, plus only those containers named Users or Computers, so
        /// that other built-in containers never show up as browsable nodes.
        /// </summary>
        private const string ContainerFilter =
            "(|(objectClass=organizationalUnit)" +
             "(&(objectClass=container)(name=Users))" +
             "(&(objectClass=container)(name=Computers)))";

        /// <summary>
        /// Same as ContainerFilter but also matches groups, so groups can be offered as search
        /// bases; GetDirectorySearcher turns a group base into a memberOf search.
        /// </summary>
        private const string ContainerFilterWithGroups =
            "(|(objectClass=organizationalUnit)" +
            "(objectClass=group)" +
            "(&(objectClass=container)(name=Users))" +
            "(&(objectClass=container)(name=Computers)))";

        /// <summary>
        /// Used by GetGroups over the whole domain subtree.
        /// </summary>
        private const string GroupsFilter = "(objectClass=group)";

        /// <summary>
        /// These two double as table column names and as LDAP attribute names, which is why
        /// GetPropertiesToLoad always requests them.
        /// </summary>
        public const string SamAccountColumnName = "sAMAccountName";
        public const string DNColumnName = "distinguishedName";
        /// <summary>
        /// Column holding a List&lt;string&gt; of the full LDAP paths (DC plus DN) that have
        /// already contributed to a row, so the same object seen twice on one DC is merged only
        /// once.
        /// </summary>
        public const string PathsColumnName = "$PATHS";

        /// <summary>
        /// IDs starting with $ belong to the quick-filter columns that AppendQuickFiltersColumns
        /// adds; the prefix keeps them apart from user-chosen columns that read the same LDAP
        /// attribute.
        /// </summary>
        public const string LastLogonColumnName = "$lastLogon";
        public const string LastLogonTimestampColumnName = "$lastLogonTimestamp";
        public const string LogonCountColumnName = "$logonCount";
        public const string PasswordNeverExpiresColumnName = "$PasswordNeverExpires";
        public const string PasswordLastSetColumnName = "$pwdLastSet";
        public const string AccountExpiresColumnName = "$accountExpires";
        public const string LockoutColumnName = "$Lockout";
        public const string DisabledColumnName = "$Disabled";
        /// <summary>
        /// Holds the newest lastLogon seen across DCs for a row; SetAuthTimeAndDC writes it, and
        /// UpdateRowColumns reads it back as PrevDCLastLogon.
        /// </summary>
        public const string LatestAuthenticationTimeColumnName = "$LatestAuthenticationTime";
        /// <summary>
        /// The column with this ID first receives the policy object DN read from the directory, and
        /// SetRowColumns then overwrites it with the expiry text from GetPasswordExpiryDate.
        /// </summary>
        public const string FineGrainedPasswordPolicyColumnName = "pwdExpiresIn";

        /// <summary>
        /// Bit within userAccountControl that DisableObject sets, EnableObject clears and the
        /// $Disabled column tests.
        /// </summary>
        private const int UfAccountdisable = 2;

        /// <summary>
        /// HRESULTs that count as "this DC could not be reached"; any other COMException is treated
        /// differently by the retrieval and refresh loops.
        /// </summary>
        private const uint LDAP_CONNECT_ERROR = 0x800704C9u;
        private const uint LDAP_TIMEOUT = 0x800705B4u;
        private const uint LDAP_BUSY = 0x8007200Eu;
        private const uint LDAP_UNAVAILABLE = 0x8007200Fu;
        private const uint LDAP_TIMELIMIT_EXCEEDED = 0x80072022u;
        private const uint LDAP_SERVER_DOWN = 0x8007203Au;

        /// <summary>
        /// COMException.ErrorCode is a signed int, so the callers cast it to uint before looking it
        /// up here; the constants are written as unsigned HRESULT values.
        /// </summary>
        private static readonly uint[] ConnectionErrorCodes =
            {
                LDAP_CONNECT_ERROR,
                LDAP_TIMEOUT,
                LDAP_BUSY,
                LDAP_UNAVAILABLE,
                LDAP_TIMELIMIT_EXCEEDED,
                LDAP_SERVER_DOWN,
            };

        /// <summary>
        /// Scratch state for the logon comparison in SetLastAuthenticatedDC. The fill and update
        /// loops reset these three before each search result, and the multi-domain RetrieveData
        /// resets them per domain, RefreshDataRow before its row.
        /// </summary>
        public static string LastAuthenticatedDC { get; set; }
        /// <summary>
        /// Set by UpdateRowColumns to the row's latest authentication time before the current DC's
        /// value is merged, so SetLastAuthenticatedDC can tell whether this DC saw a newer logon.
        /// </summary>
        public static DateTime? PrevDCLastLogon { get; set; }
        /// <summary>
        /// Newest logon recorded during a first-run call of SetLastAuthenticatedDC; an older value
        /// arriving afterwards keeps the DC in LastAuthenticatedDC.
        /// </summary>
        public static DateTime? RealLastLogon { get; set; }
        /// <summary>
        /// Maps sAMAccountName to the set of (DC, logon time) pairs seen for it. It is created
        /// lazily in MaintainLogonRecord and is not cleared in this class; the main window clears
        /// it when a query starts.
        /// </summary>
        public static Dictionary<string, HashSet<KeyValuePair<string, DateTime?>>> UserLogonData { get; set; }

        /// <summary>
        /// Overload for callers without a BackgroundWorker; progress is not reported and
        /// cancellation is never checked because worker is null.
        /// </summary>
        public static DataTable RetrieveData(string domainName, string[] DCs, string[] OUs, string username,
            string password, ObjectClass objectClass, List<Column> columns, int clientTimeout, out List<string> successfullDCs, out List<DCRetrievalError> dcErrors)
        {
            return RetrieveData(domainName, DCs, OUs, username, password, objectClass, columns, clientTimeout, null, null, out successfullDCs, out dcErrors);
        }

        /// <summary>
        /// Single-domain retrieval. Stores the domain and credentials for later expiry calculation,
        /// discovers the DCs if none are given, then walks the DCs in order. The first DC that
        /// answers builds every row and later DCs merge only the non-replicated columns. Returns
        /// null and sets e.Cancel when the worker is cancelled between DCs. successfullDCs and
        /// dcErrors report which DCs answered and which failed to connect.
        /// </summary>
        public static DataTable RetrieveData(string domainName, string[] DCs, string[] OUs, string username,
            string password, ObjectClass objectClass, List<Column> columns, int clientTimeout, BackgroundWorker worker, DoWorkEventArgs e, out List<string> successfullDCs, out List<DCRetrievalError> dcErrors)
        {
            _domain = domainName;
            _dirUser = username;
            _dirPass = password;

            successfullDCs = new List<string>();
            dcErrors = new List<DCRetrievalError>();
            ADRetrievalProgress progress = new ADRetrievalProgress();

            // An empty or missing DC list triggers discovery; GetDomainControllers puts the DC
            // returned by FindOne first, so it becomes the one that builds the rows.
            if (DCs == null || DCs.Length == 0)
            {
                progress.RetrievalStatus = ADRetrievalStatus.RetrievingDomainControllers;
                if (worker != null)
                {
                    worker.ReportProgress(0, progress);
                }
                DCs = ADUtilities.GetDomainControllers(domainName, username, password).ToArray();
            }
            // Reached when discovery also returned nothing.
            if (DCs.Length == 0)
            {// Unlikely event, but handle it nevertheless.
                throw new Exception(LibResources.ErrorNoDCsFound);
            }

            // The quick-filter columns are always added, so the $ columns the logon and expiry
            // logic depends on exist whatever the caller chose.
            List<Column> allColumns = AppendQuickFiltersColumns(columns);

            DataTable table = ADUtilities.CreateTable(allColumns);

            bool fullColumnsRetrieved = false;

            // Blank entries are skipped and the names trimmed, so " dc1 " and "dc1" address the
            // same server.
            foreach (string dc in DCs.Where(dc => !String.IsNullOrEmpty(dc)).Select(dc => dc.Trim()))
            {
                // Cancellation is checked once per DC here; the fill and update methods also check
                // it per OU and per search result.
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    return null;
                }
                try
                {
                    // Rows come only from the first DC that completes. A DC that fails leaves
                    // fullColumnsRetrieved false, so the next DC takes over the row-building role.
                    if (!fullColumnsRetrieved)
                    {
                        // First setup the rows by retrieving from the specified OUs from the first DC
                        progress.RetrievalStatus = ADRetrievalStatus.RetrievingObjects;
                        progress.CurrentDC = dc;
                        if (worker != null)
                        {
                            worker.ReportProgress(0, progress);
                        }
                        ADUtilities.PopulateTableByObjects(table, dc, OUs, username, password, objectClass, allColumns, clientTimeout, progress, worker, e);
                        // Set only after PopulateTableByObjects returns without throwing; from
                        // here on each DC runs the cheaper update path.
                        fullColumnsRetrieved = true;
                    }
                    else
                    {
                        // Subsequently update only the NonReplicated Attributes
                        progress.RetrievalStatus = ADRetrievalStatus.UpdatingNonReplicatedAttributes;
                        progress.ObjectsUpdated = 0;
                        progress.CurrentDC = dc;
                        if (worker != null)
                        {
                            worker.ReportProgress(0, progress);
                        }

                        // Only objects whose DN already has a row are touched, so objects that
                        // exist only on a later DC never get added.
                        ADUtilities.UpdateNonReplicatedColumns(table, dc, OUs, username, password, objectClass, allColumns, clientTimeout, progress, worker, e);
                    }
                    // Reached only when the DC's work did not throw.
                    successfullDCs.Add(dc);
                }
                catch (Exception ex)
                {
                    DCRetrievalError dcError = null;
                    // Only COM errors whose code is in ConnectionErrorCodes are recorded and
                    // passed over; every other exception is rethrown to the caller, as in
                    // RefreshDataRow.
                    COMException comEx = ex as COMException;                    
                    if (comEx != null && ConnectionErrorCodes.Contains((System.UInt32)comEx.ErrorCode))
                    {                        
                        dcError = new DCRetrievalError { DC = dc, ErrorMessage = ex.Message };
                        dcErrors.Add(dcError);
                        // Rows partly built by a DC that dropped mid-search are discarded, so the
                        // next DC rebuilds the table from nothing instead of mixing two partial
                        // sets.
                        if (!fullColumnsRetrieved)
                        {
                            table.Rows.Clear();
                        }
                    }
                    else
                    {
                        throw;
                    }
                    // dcError is non-null only on the connection-error path, so only those
                    // failures are logged.
                    if(dcError != null)
                        Logger.Write(ex);
                }
            }
            // No DC completed the row-building pass, so there is no table worth returning.
            if (!fullColumnsRetrieved)
            {
                throw new Exception(LibResources.ErrorAllDCsCouldNotBeContacted);
            }
            progress.RetrievalStatus = ADRetrievalStatus.Completed;
            if (worker != null)
            {
                worker.ReportProgress(100, progress);
            }
            return table;
        }

        /// <summary>
        /// Multi-domain retrieval into one shared table. DCs maps DC name to domain and OUs maps OU
        /// path to domain; each domain runs the same first-DC-builds, later-DCs-merge pass using
        /// only its own DCs and OUs. Unlike the single-domain overload it does not discover DCs,
        /// and it does not set the static domain name until the domain loop starts.
        /// </summary>
        public static DataTable RetrieveData(List<string> domainNames, Dictionary<string, string> DCs,
            Dictionary<string, string> OUs, string username, string password, ObjectClass objectClass, List<Column> columns, int clientTimeout, BackgroundWorker worker, DoWorkEventArgs e, out List<string> successfullDCs, out List<DCRetrievalError> dcErrors)
        {
            _dirUser = username;
            _dirPass = password;

            successfullDCs = new List<string>();
            dcErrors = new List<DCRetrievalError>();
            ADRetrievalProgress progress = new ADRetrievalProgress();

            // Progress is reported for an empty DC set, but no discovery follows in this overload.
            if (DCs == null || DCs.Count == 0)
            {
                progress.RetrievalStatus = ADRetrievalStatus.RetrievingDomainControllers;
                if (worker != null)
                {
                    worker.ReportProgress(0, progress);
                }
            }

            // An empty dictionary is rejected outright; a null one goes past this check.
            if (DCs != null && DCs.Count == 0)
            {// Unlikely event, but handle it nevertheless.
                throw new Exception(LibResources.ErrorNoDCsFound);
            }

            List<Column> allColumns = AppendQuickFiltersColumns(columns);

            DataTable table = CreateTable(allColumns);

            foreach (string domainName in domainNames)
            {
                // Each domain overwrites _domain, so expiry calculations during this pass use the
                // policy of the domain being read.
                _domain = domainName;

                // The row-building flag and logon scratch state start fresh per domain, because
                // the first reachable DC of every domain must build that domain's rows.
                bool fullColumnsRetrieved = false;
                int domainFirstRow = table.Rows.Count;
                LastAuthenticatedDC = null;

                PrevDCLastLogon = RealLastLogon = null;

                // Inverts the two dictionaries: every DC or OU whose value equals this domain name
                // belongs to it.
                var thisDomainDcs = (from kv in DCs where kv.Value == domainName select kv.Key).ToList();
                var thisDomainOus = (from kv in OUs where kv.Value == domainName select kv.Key).ToList();

                // A domain lacking either DCs or OUs is skipped silently, so it never triggers the
                // all-DCs-failed exception below.
                if (thisDomainDcs.Count == 0 || thisDomainOus.Count == 0)
                {
                    continue;
                }

                // Same blank-skipping and trimming as the single-domain overload.
                foreach (string dc in thisDomainDcs.Where(dc => (dc != null && dc.Trim() != String.Empty)).Select(dc => dc.Trim()))
                {
                    if (worker != null && worker.CancellationPending)
                    {
                        e.Cancel = true;
                        return null;
                    }
                    try
                    {
                        if (fullColumnsRetrieved)
                        {
                            progress.RetrievalStatus = ADRetrievalStatus.UpdatingNonReplicatedAttributes;
                            progress.ObjectsUpdated = 0;
                            progress.CurrentDC = dc;
                            if (worker != null)
                            {
                                worker.ReportProgress(0, progress);
                            }

                            // The OU list is re-created per DC because the lower methods take an
                            // IEnumerable and the list of this domain's OUs never changes inside
                            // the loop.
                            ADUtilities.UpdateNonReplicatedColumns(table, dc, thisDomainOus.ToArray(), username, password, objectClass, allColumns, clientTimeout, progress, worker, e);
                        }
                        else
                        {
                            progress.RetrievalStatus = ADRetrievalStatus.RetrievingObjects;
                            progress.CurrentDC = dc;
                            if (worker != null)
                            {
                                worker.ReportProgress(0, progress);
                            }
                            ADUtilities.PopulateTableByObjects(table, dc, thisDomainOus.ToArray(), username, password, objectClass, allColumns, clientTimeout, progress, worker, e);
                            fullColumnsRetrieved = true;
                        }
                        successfullDCs.Add(dc);
                    }
                    catch (Exception ex)
                    {
                        DCRetrievalError dcError = null;
                        COMException comEx = ex as COMException;                        
                        if (comEx != null && ConnectionErrorCodes.Contains((System.UInt32)comEx.ErrorCode))
                        {                            
                            dcError = new DCRetrievalError { DC = dc, ErrorMessage = ex.Message };
                            dcErrors.Add(dcError);
                            // A connection failure before any DC of this domain finished removes
                            // the rows added since the domain began; rows built for domains
                            // handled earlier stay.
                            if (!fullColumnsRetrieved)
                            {
                                while (table.Rows.Count > domainFirstRow)
                                    table.Rows.RemoveAt(domainFirstRow);
                            }
                        }
                        else
                        {
                            throw;
                        }

                        if (dcError != null)
                            Logger.Write(ex);
                    }
                }
                // Thrown for the first domain whose DCs all failed; domains after it are not
                // processed.
                if (!fullColumnsRetrieved)
                {
                    throw new Exception(LibResources.ErrorAllDCsCouldNotBeContacted);
                }
            }
            progress.RetrievalStatus = ADRetrievalStatus.Completed;
            if (worker != null)
            {
                worker.ReportProgress(100, progress);
            }
            return table;
        }

        /// <summary>
        /// Appends the quick filters columns to the columns list.
        /// </summary>

        private static List<Column> AppendQuickFiltersColumns(IEnumerable<Column> columns)
        {
            // Copies the caller's list so it is not modified by the appended columns.
            List<Column> allColumns = new List<Column>(columns);
            // List.Contains relies on Column's equality; when no equal column is present, a DN
            // column is added so every row can be keyed by distinguishedName.
            var dnColumn = new StringColumn { ID = DNColumnName, HeaderText = DNColumnName, LDAPProperty = DNColumnName };
            if (!allColumns.Contains(dnColumn))
            {
                allColumns.Add(dnColumn);
            }

            // LastLogon Column
            {
                // Marked NonReplicated, so later DCs are asked for it and the row keeps the newest
                // value; GetLatestAuthenticationTime reads this column.
                FileTimeColumn lastLogonColumn = new FileTimeColumn();
                allColumns.Add(lastLogonColumn);
                lastLogonColumn.ID = lastLogonColumn.HeaderText = LastLogonColumnName;
                lastLogonColumn.LDAPProperty = "lastLogon";
                lastLogonColumn.NonReplicated = true;
            }

            // LastLogonTimeStamp Column
            {
                // Read from the first DC only, since it is not marked NonReplicated.
                FileTimeColumn lastLogonTimestampColumn = new FileTimeColumn();
                allColumns.Add(lastLogonTimestampColumn);
                lastLogonTimestampColumn.ID = lastLogonTimestampColumn.HeaderText = LastLogonTimestampColumnName;
                lastLogonTimestampColumn.LDAPProperty = "lastLogonTimestamp";
            }

            // LogonCount Column
            {
                // Also NonReplicated; UpdateRowColumns adds each DC's value, for example 5 on the
                // first DC and 3 on the second gives 8.
                IntegerColumn logonCountColumn = new IntegerColumn();
                allColumns.Add(logonCountColumn);
                logonCountColumn.ID = logonCountColumn.HeaderText = LogonCountColumnName;
                logonCountColumn.LDAPProperty = "logonCount";
                logonCountColumn.NonReplicated = true;
            }

            // Password never expires Column
            {
                // Mask selects the bit within userAccountControl that this column reports;
                // GetPasswordExpiryDate reads the column as a bool.
                FlagColumn passwordNeverExpiresColumn = new FlagColumn();
                allColumns.Add(passwordNeverExpiresColumn);
                passwordNeverExpiresColumn.ID = passwordNeverExpiresColumn.HeaderText = PasswordNeverExpiresColumnName;
                passwordNeverExpiresColumn.LDAPProperty = "userAccountControl";
                passwordNeverExpiresColumn.Mask = (int)Reporting.UserFlags.DONT_EXPIRE_PASSWD;
            }

            // Password Last Set
            {
                FileTimeColumn passwordLastSetColumn = new FileTimeColumn();
                allColumns.Add(passwordLastSetColumn);
                passwordLastSetColumn.ID = passwordLastSetColumn.HeaderText = PasswordLastSetColumnName;
                passwordLastSetColumn.LDAPProperty = "pwdLastSet";
            }

            // Account Expires
            {
                FileTimeColumn accountExpiresColumn = new FileTimeColumn();
                allColumns.Add(accountExpiresColumn);
                accountExpiresColumn.ID = accountExpiresColumn.HeaderText = AccountExpiresColumnName;
                accountExpiresColumn.LDAPProperty = "accountExpires";
            }

            // Locked Out
            {
                // Reads a different attribute than the other two flag columns; FillTableFromPath
                // refreshes it on the result's entry before the row is built.
                FlagColumn lockoutColumn = new FlagColumn();
                allColumns.Add(lockoutColumn);
                lockoutColumn.ID = lockoutColumn.HeaderText = LockoutColumnName;
                lockoutColumn.LDAPProperty = "msDS-User-Account-Control-Computed";
                lockoutColumn.Mask = (int)Reporting.UserFlags.LOCKOUT;
            }

            // Disabled
            {
                // Tests the same bit that DisableObject and EnableObject change.
                FlagColumn disabledColumn = new FlagColumn();
                allColumns.Add(disabledColumn);
                disabledColumn.ID = disabledColumn.HeaderText = DisabledColumnName;
                disabledColumn.LDAPProperty = "userAccountControl";
                disabledColumn.Mask = UfAccountdisable;
            }

            return allColumns;
        }

        /// <summary>
        /// Creates the table.
        /// </summary>
        private static DataTable CreateTable(IEnumerable<Column> columns)
        {
            // The table starts with four fixed columns; every requested column is then added
            // unless its ID is already taken.
            DataTable table = new DataTable("DataFromAD");

            table.Columns.Add(DNColumnName, typeof(string));
            // The DN primary key is what lets Rows.Contains and Rows.Find match the same object
            // across DCs and OUs.
            table.PrimaryKey = new[] { table.Columns[DNColumnName] };
            // Stores a List<string> per row; SetRowColumns assigns it and UpdateRowColumns appends
            // to it.
            table.Columns.Add(PathsColumnName, typeof(List<string>));
            table.Columns.Add(SamAccountColumnName, typeof(string));
            table.Columns.Add(LatestAuthenticationTimeColumnName, typeof(DateTime));

            foreach (Column column in columns)
            {
                // Skipping existing IDs keeps the fixed distinguishedName and sAMAccountName
                // columns when a caller's column uses the same ID, so the DN column added earlier
                // never causes a duplicate-name error.
                if (!table.Columns.Contains(column.ID))
                {
                    DataColumn dataColumn = new DataColumn() { ColumnName = column.ID, Caption = column.HeaderText, DataType = column.DataType };
                    table.Columns.Add(dataColumn);
                }
            }
            return table;
        }

        /// <summary>
        /// Populates the table using a DC and OUs.
        /// </summary>
        private static void PopulateTableByObjects(DataTable table, string dc, IEnumerable<string> OUs, string username, string password, ObjectClass objectClass, List<Column> columns, int clientTimeout, ADRetrievalProgress progress, BackgroundWorker worker, DoWorkEventArgs e)
        {
            List<string> propertiesToLoad = ADUtilities.GetPropertiesToLoad(columns, false);
            foreach (string currOU in OUs)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                // Empty OU strings are skipped; unlike the update path, whitespace-only strings
                // are not.
                if (!String.IsNullOrEmpty(currOU))
                {
                    // The DC is part of the path, so the bind and search go to that exact server
                    // rather than to any DC of the domain.
                    string fullPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, currOU);
                    ADUtilities.FillTableFromPath(table, dc, fullPath, username, password, objectClass, columns, propertiesToLoad, clientTimeout, progress, worker, e);
                }
            }
        }

        /// <summary>
        /// Updates the columns that are not replicated across DCs.
        /// </summary>

        private static void UpdateNonReplicatedColumns(DataTable table, string dc, IEnumerable<string> OUs, string username, string password, ObjectClass objectClass, List<Column> columns, int clientTimeout, ADRetrievalProgress progress, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Requests only NonReplicated attributes plus DN and sAMAccountName, which keeps the
            // per-DC update searches smaller than the first pass.
            List<string> propertiesToLoad = ADUtilities.GetPropertiesToLoad(columns, true);
            foreach (string currOU in OUs)
            {
                if (worker != null && worker.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }

                // Whitespace-only OUs are skipped as well as null and empty ones.
                if (currOU != null && currOU.Trim() != String.Empty)
                {
                    string fullPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, currOU);
                    ADUtilities.UpdateTableFromPath(table, dc, fullPath, username, password, objectClass, columns, propertiesToLoad, clientTimeout, progress, worker, e);
                }
            }
        }

        /// <summary>
        /// Fills the table from the specified AD path.
        /// </summary>
        private static void FillTableFromPath(DataTable table, string dc, string fullPath, string username, string password,
            ObjectClass objectClass, List<Column> columns, List<string> propertiesToLoad, int clientTimeout, ADRetrievalProgress progress, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // The static field is assigned and disposed by this using block, so it refers to a
            // live entry only while this path is being read.
            using (_dirEntry = new DirectoryEntry(fullPath, username, password))
            {
                using (DirectorySearcher searcher = GetDirectorySearcher(_dirEntry, objectClass, propertiesToLoad, clientTimeout))
                {
                    using (SearchResultCollection resultsCol = searcher.FindAll())
                    {
                        foreach (SearchResult result in resultsCol)
                        {
                            // Logon scratch state is cleared per object so one account's logon
                            // cannot influence the next account's DC choice.
                            RealLastLogon = PrevDCLastLogon = null;
                            LastAuthenticatedDC = null;
                            if (worker != null && worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // In the limited version the row count is capped at
                            // Utilities.TrialLimit; the return ends this path only, and each
                            // further OU returns as soon as its first result is read.
                            if (!Utilities.IsFullVersion && table.Rows.Count >= Utilities.TrialLimit)
                            {
                                return;
                            }
                            // Always present because GetPropertiesToLoad adds distinguishedName to
                            // every search.
                            string DN = result.Properties[DNColumnName][0].ToString();
                            // An object already in the table, for example found again because one
                            // OU contains another or a group was also listed, is skipped so the
                            // row is built only once.
                            if (!table.Rows.Contains(DN))
                            {
                                // Refreshes this attribute on a DirectoryEntry obtained from the
                                // result when a column asks for it; the row is still filled from
                                // result.Properties.
                                if (propertiesToLoad.Contains("msDS-User-Account-Control-Computed"))
                                    result.GetDirectoryEntry().RefreshCache(new string[] { "msDS-User-Account-Control-Computed" });                                
                                if (propertiesToLoad.Contains("msDS-ResultantPSO"))
                                    result.GetDirectoryEntry().RefreshCache(new string[] { "msDS-ResultantPSO" });

                                // The row is filled completely before being added, so primary-key
                                // checks only ever see finished rows.
                                DataRow dr = table.NewRow();
                                SetRowColumns(columns, dc, result, dr);
                                table.Rows.Add(dr);

                                // ObjectsRetrieved accumulates across all OUs of the pass and is
                                // never reset.
                                progress.ObjectsRetrieved++;
                                if (worker != null)
                                {
                                    worker.ReportProgress(0, progress);
                                }
                            }                            
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the table from the specified AD path.
        /// </summary>
        private static void UpdateTableFromPath(DataTable table, string dc, string fullPath, string username, string password, ObjectClass objectClass, List<Column> columns, List<string> propertiesToLoad, int clientTimeout, ADRetrievalProgress progress, BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Update pass for one OU on a later DC: finds each object again and merges only the
            // non-replicated values into its existing row.
            using (DirectoryEntry baseEntry = new DirectoryEntry(fullPath, username, password))
            {
                using (DirectorySearcher searcher = GetDirectorySearcher(baseEntry, objectClass, propertiesToLoad, clientTimeout))
                {
                    using (SearchResultCollection resultsCol = searcher.FindAll())
                    {
                        foreach (SearchResult result in resultsCol)
                        {
                            RealLastLogon = PrevDCLastLogon = null;
                            LastAuthenticatedDC = null;
                            if (worker != null && worker.CancellationPending)
                            {
                                e.Cancel = true;
                                return;
                            }
                            // Rows.Find uses the DN primary key; objects with no row are ignored.
                            string DN = result.Properties[DNColumnName][0].ToString();
                            DataRow foundRow = table.Rows.Find(DN);
                            // The path holds the DC name, so skipping known paths stops one DC
                            // from being merged twice when two OUs overlap; the same DN from
                            // another DC has a different path and is merged.
                            if (foundRow != null && !((List<string>)foundRow[PathsColumnName]).Contains(result.Path))
                            {
                                // ObjectsUpdated was reset by the caller before this DC began, so
                                // progress shows per-DC counts.
                                UpdateRowColumns(columns, dc, result, foundRow);
                                progress.ObjectsUpdated++;
                                if (worker != null)
                                {
                                    worker.ReportProgress(0, progress);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Populates the table row from the specified SearchResult.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="dr">The dr.</param>
        private static void SetRowColumns(List<Column> columns, string dc, SearchResult result, DataRow dr)
        {
            // Fills a new or refreshed row from one search result. Each column's value is read,
            // then the latest logon is recorded and its DC chosen, and finally any expiry column
            // is computed from the finished row.
            dr[DNColumnName] = result.Properties[DNColumnName][0].ToString();

            if (result.Properties.Contains(SamAccountColumnName))
                dr[SamAccountColumnName] = result.Properties[SamAccountColumnName][0].ToString();

            // Replaces any existing path list, so after a refresh only the DCs visited during that
            // refresh count as already merged.
            dr[PathsColumnName] = new List<string>(new[] { result.Path });
            // LastAuthenticatedDCColumn has no LDAP attribute; SetAuthTimeAndDC fills it below.
            foreach (Column column in columns.Where(column => !(column is LastAuthenticatedDCColumn)))
            {
                try
                {
                    // A column whose attribute is missing or whose conversion throws gets DBNull
                    // rather than aborting the whole row.
                    object val = column.GetValue(result.Properties[column.LDAPProperty]);
                    if (val != null)
                        dr[column.ID] = val;
                    else
                        dr[column.ID] = DBNull.Value;
                }
                catch
                {
                    dr[column.ID] = DBNull.Value;
                }
            }

            // Must run after the column loop, because the value comes from the $lastLogon column
            // just written.
            DateTime? latestAuthTime = GetLatestAuthenticationTime(dr);

            // isFirstRun is true here, so SetLastAuthenticatedDC compares against RealLastLogon
            // rather than PrevDCLastLogon.
            MaintainLogonRecord(result, dc, latestAuthTime);
            SetLastAuthenticatedDC(latestAuthTime, dc, dr, columns, true);

            // Runs last because GetPasswordExpiryDate reads the flag, pwdLastSet and policy-DN
            // columns filled above; the DN in this column is read first and then replaced by the
            // expiry text.
            foreach (Column column in columns.Where(col => col.ID.Equals(FineGrainedPasswordPolicyColumnName)))
            {
                dr[column.ID] = GetPasswordExpiryDate(dr);
            }
        }

        /// <summary>
        /// Updates the row columns from the specified SearchResult.
        /// </summary>

        private static void UpdateRowColumns(List<Column> columns, string dc, SearchResult result, DataRow dr)
        {
            ((List<string>)dr[PathsColumnName]).Add(result.Path);

            // Ends up holding the value of the last DateTime column processed, or null when the
            // last non-replicated column read returned null; it is what MaintainLogonRecord
            // records for this DC.
            DateTime? loginTime = null;
            // Only NonReplicated columns are merged; every replicated value stays as the first DC
            // wrote it.
            foreach (Column column in columns.Where(column => column.NonReplicated))
            {
                try
                {
                    object val = column.GetValue(result.Properties[column.LDAPProperty]);
                    if (val == null)
                    {
                        loginTime = null;
                        continue;
                    }
                    // Dates keep the newer value: a row holding 10:00 from an earlier DC and 11:00
                    // from this one becomes 11:00, while 09:00 from this DC leaves 10:00.
                    if (column.DataType == typeof(DateTime))
                    {
                        loginTime = (DateTime)val;
                        if (dr[column.ID] != DBNull.Value)
                        {
                            DateTime existingTime = (DateTime)dr[column.ID];
                            if ((loginTime > existingTime))
                                dr[column.ID] = loginTime;
                        }
                        else
                        {
                            dr[column.ID] = loginTime;
                        }
                    }
                    else if (column.DataType == typeof(int))
                    {
                        // Counts are summed across DCs, since each DC keeps its own count.
                        int currCount = (int)val;
                        if (dr[column.ID] != DBNull.Value)
                        {
                            int existingCount = (int)dr[column.ID];
                            dr[column.ID] = existingCount + currCount;
                        }
                        else
                        {
                            dr[column.ID] = currCount;
                        }
                    }
                }
                catch
                {
                    // Any exception while reading or casting blanks this column, including a value
                    // merged from earlier DCs.
                    dr[column.ID] = DBNull.Value;
                }
            }

            // The newest authentication time before this DC is remembered, so the comparison below
            // can tell whether this DC raised it.
            if (dr[LatestAuthenticationTimeColumnName] != DBNull.Value)
                PrevDCLastLogon = (DateTime)dr[LatestAuthenticationTimeColumnName];

            // The row's $lastLogon already holds the maximum after the merge. With 10:00 recorded
            // and 11:00 from this DC, 11:00 > 10:00 and this DC becomes the last authenticated DC;
            // with 09:00 the value stays 10:00, is not greater, and the earlier DC is kept.
            SetLastAuthenticatedDC(GetLatestAuthenticationTime(dr), dc, dr, columns, false);
            MaintainLogonRecord(result, dc, loginTime);
        }

        /// <summary>
        /// Reads $lastLogon only; the replicated lastLogonTimestamp column does not take part in
        /// the DC choice.
        /// </summary>
        private static DateTime? GetLatestAuthenticationTime(DataRow dr)
        {
            return dr[LastLogonColumnName] != DBNull.Value ?
                            (DateTime)dr[LastLogonColumnName] : (DateTime?)null;
        }

        /// <summary>
        /// Returns an empty string when the password never expires or pwdLastSet is missing,
        /// LibResources.PasswordExpired once the computed date has passed, and otherwise the time
        /// remaining as text. For example, a password set 10 days ago under a 42-day maximum age
        /// gives a date 32 days ahead, shown by FriendlyDateFormat as "32 days ...".
        /// </summary>
        public static string GetPasswordExpiryDate(DataRow dr)
        {
            DateTime? expiryDate = null;

            // Field<bool> expects the flag column to hold a value.
            bool pwNeverExpires = dr.Field<bool>(ADUtilities.PasswordNeverExpiresColumnName);

            DateTime? currentRowPasswordLastSet = dr.Field<DateTime?>(ADUtilities.PasswordLastSetColumnName);

            string passwordSettingsPSODN = dr.Field<string>(ADUtilities.FineGrainedPasswordPolicyColumnName);

            if (pwNeverExpires || currentRowPasswordLastSet == null)
            {
                return string.Empty;
            }
            else
            {
                DateTime passwordLastSet = currentRowPasswordLastSet.Value;
                // With no policy object DN on the row, the domain-wide policy of the stored
                // _domain is read, which means one directory query for every row.
                if (string.IsNullOrEmpty(passwordSettingsPSODN))
                {
                    AccountPolicy accountPolicy = GetAccountPolicy(_domain, _dirUser, _dirPass);

                    // A policy whose maximum age is TimeSpan.MaxValue, which GetAccountPolicy
                    // produces for the long.MinValue raw value, is treated as never expiring, and
                    // so is one with no maximum age set (zero or missing).
                    if (accountPolicy.MaximumPasswordAge != null)
                    {
                        if (accountPolicy.MaximumPasswordAge.Equals(TimeSpan.MaxValue))
                            return string.Empty;
                        expiryDate = passwordLastSet.Add(accountPolicy.MaximumPasswordAge.Value);
                        if (expiryDate < DateTime.Now)
                            return LibResources.PasswordExpired;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
                else
                {
                    // Binds to the policy object by its DN with the stored credentials and no DC
                    // in the path, then takes its maximum age.
                    TimeSpan? passwordMaxPasswordAge;
                    using (DirectoryEntry psoEntry = new DirectoryEntry(string.Format("{0}{1}", LDAPPathRoot, passwordSettingsPSODN), _dirUser, _dirPass))
                    {
                        passwordMaxPasswordAge = GetPsoMaxPassAge(psoEntry);
                    }
                    if (passwordMaxPasswordAge != null)
                    {
                        // GetPsoMaxPassAge returns TimeSpan.MaxValue for the long.MinValue raw
                        // value, and that case is shown as never expiring.
                        if (passwordMaxPasswordAge.Equals(TimeSpan.MaxValue))
                            return string.Empty;

                        expiryDate = passwordLastSet.Add(passwordMaxPasswordAge.Value);
                        if (expiryDate < DateTime.Now)
                            return LibResources.PasswordExpired;
                    }
                }
            }
            // expiryDate can be non-null here only when it lies in the future, because past dates
            // returned PasswordExpired above.
            return expiryDate.HasValue ? ADUtilities.FriendlyDateFormat(expiryDate.Value) : string.Empty;
        }

        /// <summary>
        /// Refreshes the specified data row.
        /// </summary>
        /// <param name="dataRow">The data row.</param>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="DCs">The domain controllers.</param>
        /// <param name="OUs">The OUs.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="objectClass">The object class.</param>

        /// <param name="columns">The columns.</param>
        /// <param name="clientTimeout">The client timeout in seconds.</param>
        public static void RefreshDataRow(DataRow dataRow, string domainName, string[] DCs, string[] OUs, string username, string password, ObjectClass objectClass, List<Column> columns, int clientTimeout)
        {
            // Re-reads one row from scratch by sAMAccountName. The first DC that finds the object
            // rewrites the row, and later DCs merge their non-replicated values as in a full
            // retrieval. The row is deleted when the first DC that answers does not find the
            // object in any OU. Like RetrieveData it stores the domain and credentials for any
            // expiry column.
            _domain = domainName;
            _dirUser = username;
            _dirPass = password;
            if (DCs == null || DCs.Length == 0)
            {
                DCs = ADUtilities.GetDomainControllers(domainName, username, password).ToArray();
            }

            if (DCs.Length == 0)
            {// Unlikely event, but handle it nevertheless.
                throw new Exception(LibResources.ErrorNoDCsFound);
            }

            // Adds the same quick-filter columns as RetrieveData, so the column IDs match the ones
            // the row's table already has.
            List<Column> allColumns = AppendQuickFiltersColumns(columns);
            List<string> propertiesToLoad = ADUtilities.GetPropertiesToLoad(allColumns, false);

            bool fullColumnsRetrieved = false;
            RealLastLogon = PrevDCLastLogon = null;
            LastAuthenticatedDC = null;
            // Unlike RetrieveData, DCs are not recorded as successful or failed here.
            foreach (string dc in DCs)
            {
                if (dc == null || dc.Trim() == String.Empty) continue;
                string currDC = dc.Trim();
                try
                {
                    // Tracks whether any OU on this DC returned the object; it decides deletion
                    // below.
                    bool foundInThisDC = false;
                    foreach (string currOU in OUs)
                    {
                        if (currOU == null || currOU.Trim() == String.Empty) continue;
                        string fullPath = String.Format("{0}{1}/{2}", LDAPPathRoot, currDC, currOU);

                        using (DirectoryEntry baseEntry = new DirectoryEntry(fullPath, username, password))
                        {
                            using (DirectorySearcher searcher = GetDirectorySearcher(baseEntry, objectClass, propertiesToLoad, clientTimeout))
                            {
                                // The account name is escaped before being wrapped into the
                                // object-class filter, so characters such as '(' or '*' in it
                                // cannot change the filter's structure.
                                searcher.Filter = String.Format("(&({0})(sAMAccountName={1}))", searcher.Filter, EscapeLdapFilterValue(Convert.ToString(dataRow[SamAccountColumnName])));
                                SearchResult result = searcher.FindOne();
                                if (result != null)
                                {
                                    foundInThisDC = true;
                                    if (propertiesToLoad.Contains("msDS-User-Account-Control-Computed"))
                                        result.GetDirectoryEntry().RefreshCache(new string[] { "msDS-User-Account-Control-Computed" });

                                    // The first DC to find the object rebuilds the row through
                                    // SetRowColumns, resetting its path list; later DCs merge only
                                    // if their path is not yet in the list.
                                    if (!fullColumnsRetrieved)
                                    {
                                        ADUtilities.SetRowColumns(allColumns, currDC, result, dataRow);
                                        fullColumnsRetrieved = true;
                                    }
                                    else if (!((List<string>)dataRow[PathsColumnName]).Contains(result.Path))
                                    {
                                        ADUtilities.UpdateRowColumns(allColumns, currDC, result, dataRow);
                                    }
                                    break;// Will not make any difference if the same object is retrieved from the same dc in another OU
                                }
                            }
                        }
                    }
                    // Deletion happens only when the first DC that answers has no match in any OU;
                    // a DC that misses the object after another one found it changes nothing.
                    if (!foundInThisDC && !fullColumnsRetrieved)// Data row to be updated could not be found in the current domain controller
                    {
                        dataRow.Delete();
                        break;
                    }
                }
                catch (COMException comEx)
                {
                    // Unreachable DCs are skipped so the next one can answer; other COM errors are
                    // rethrown to the caller.
                    if (ConnectionErrorCodes.Contains((System.UInt32)comEx.ErrorCode))
                    {
                        continue;
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Escapes the special characters of a value used in an LDAP search filter.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty input come back unchanged.
            if (string.IsNullOrEmpty(value))
                return value;

            // Each of the five filter metacharacters becomes a backslash and its two-digit hex
            // code, so "a(b)*" becomes "a\28b\29\2a"; all other characters pass through.
            StringBuilder escaped = new StringBuilder();
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append("\\5c"); break;
                    case '*': escaped.Append("\\2a"); break;
                    case '(': escaped.Append("\\28"); break;
                    case ')': escaped.Append("\\29"); break;
                    case '\0': escaped.Append("\\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        /// <summary>
        /// Gets the properties to load.
        /// </summary>
        private static List<string> GetPropertiesToLoad(IEnumerable<Column> columns, bool onlyNonReplicated)
        {
            // Collects distinct LDAP attribute names from the columns, optionally only the
            // NonReplicated ones, and always adds distinguishedName and sAMAccountName because the
            // fill and update code index those on every result.
            List<string> propertiesToLoad = new List<string>();

            foreach (Column column in columns)
            {
                // LastAuthenticatedDCColumn is not backed by an attribute and is skipped; repeated
                // attributes, such as the two flag columns reading userAccountControl, are
                // requested once.
                if (!(column is LastAuthenticatedDCColumn) && !propertiesToLoad.Contains(column.LDAPProperty))
                {
                    if (onlyNonReplicated)
                    {
                        if (column.NonReplicated)
                            propertiesToLoad.Add(column.LDAPProperty);
                    }
                    else
                    {
                        propertiesToLoad.Add(column.LDAPProperty);
                    }
                }
            }

            if (!propertiesToLoad.Contains(DNColumnName))
                propertiesToLoad.Add(DNColumnName);
            if (!propertiesToLoad.Contains(SamAccountColumnName))
                propertiesToLoad.Add(SamAccountColumnName);
            return propertiesToLoad;
        }

        /// <summary>
        /// Gets the directory searcher.
        /// </summary>
        private static DirectorySearcher GetDirectorySearcher(DirectoryEntry entry, ObjectClass objectClass, List<string> propertiesToLoad, int clientTimeout)
        {
            // A group used as the search base becomes a membership search: the filter requires
            // memberOf to equal the group's DN, escaped as a filter value, and the base moves up
            // to the domain root.
            string memberFilter = null;
            if (entry.SchemaClassName == "group")
            {
                memberFilter = String.Format("(memberOf={0})", EscapeLdapFilterValue(Convert.ToString(entry.Properties[DNColumnName][0])));

                // Climbs parent entries until the entry's own name begins with "DC=", so members
                // in any OU of the domain are found and not just those under the group's
                // container.
                while (!entry.Name.ToUpper().StartsWith("DC="))
                {
                    // Walk up to the domain root so members anywhere in the domain are found
                    entry = entry.Parent;
                }
            }
            // An empty string comes back when neither object-class flag is set.
            string objFilter = BuildObjectFilter(objectClass);

            if (!String.IsNullOrEmpty(memberFilter))
            {// Only when searching in a group
                // Combines both conditions, so results must be members of the group and also of
                // the chosen object class.
                objFilter = String.Format("(&({0})({1}))", memberFilter, objFilter);
            }

            DirectorySearcher searcher = new DirectorySearcher(entry);
            searcher.Filter = objFilter;
            // A page size turns on paged searching, so results beyond the server's per-query limit
            // are still returned.
            searcher.PageSize = 1000;
            // Zero or a negative value leaves the default client timeout in place.
            if (clientTimeout > 0)
            {
                searcher.ClientTimeout = TimeSpan.FromSeconds(clientTimeout);
            }
            searcher.PropertiesToLoad.AddRange(propertiesToLoad.ToArray());
            return searcher;
        }

        /// <summary>
        /// Builds the object filter.
        /// </summary>
        private static string BuildObjectFilter(ObjectClass objectClass)
        {
            // Turns the ObjectClass flags into an LDAP filter. Both flags give user-or-computer,
            // and Users alone excludes computer objects, which also carry the user class.
            StringBuilder objFilter = new StringBuilder();
            if (Convert.ToBoolean(objectClass & ObjectClass.Users) &&
                Convert.ToBoolean(objectClass & ObjectClass.Computers))
            {
                objFilter.AppendFormat("(|(objectClass=user)(objectClass=computer))");
            }
            else if (Convert.ToBoolean(objectClass & ObjectClass.Users))
            {
                objFilter.AppendFormat("(&(objectClass=user)(!(objectClass=computer)))");
            }
            else if (Convert.ToBoolean(objectClass & ObjectClass.Computers))
            {
                objFilter.AppendFormat("(objectClass=computer)");
            }
            return objFilter.ToString();
        }

        /// <summary>
        /// Disables the directory object.
        /// </summary>

        public static void DisableObject(string dc, string objectDN, string username, string password)
        {
            // Sets the disable bit in userAccountControl on the given DC and commits only when the
            // bit was clear; for example, 16 becomes 18, and an account already disabled is left
            // untouched.
            string adPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, objectDN);

            using (DirectoryEntry entry = new DirectoryEntry(adPath, username, password))
            {
                // Check to see if the user/group AccountDisabled property is set:
                int useraccountcontrol = (int)entry.Properties["userAccountControl"].Value;
                if ((useraccountcontrol & ADUtilities.UfAccountdisable) == 0)
                {
                    // Account is enabled, we need to disable it
                    entry.Properties["userAccountControl"].Value = useraccountcontrol | ADUtilities.UfAccountdisable;
                    entry.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Enables the directory object.
        /// </summary>

        public static void EnableObject(string dc, string objectDN, string username, string password)
        {
            // Clears the disable bit and commits only when it was set; 18 becomes 16, and an
            // enabled account is not written to.
            string adPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, objectDN);
            using (DirectoryEntry entry = new DirectoryEntry(adPath, username, password))
            {
                // Check to see if the user/group AccountDisabled property is set:
                int useraccountcontrol = (int)entry.Properties["userAccountControl"].Value;
                if ((useraccountcontrol & ADUtilities.UfAccountdisable) != 0)
                {
                    // Account is not enabled, we need to enable it
                    entry.Properties["userAccountControl"].Value = useraccountcontrol & ~ADUtilities.UfAccountdisable;
                    entry.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Moves the directory object to another OU.
        /// </summary>
        public static void MoveObject(string dc, string objectDN, string destinationOU, string username, string password)
        {
            // Convenience overload that discards the new path and DN.
            string newPath;
            string newDN;
            MoveObject(dc, objectDN, destinationOU, username, password, out newPath, out newDN);
        }

        public static void MoveObject(string dc, string objectDN, string destinationOU, string username, string password, out string newPath, out string newDN)
        {
            // Source and destination are both bound through the same DC, so the move runs on one
            // server.
            string sourcePath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, objectDN);
            using (DirectoryEntry destinationEntry = new DirectoryEntry(String.Format("{0}{1}/{2}", LDAPPathRoot, dc, destinationOU), username, password))
            {
                using (DirectoryEntry user = new DirectoryEntry(sourcePath, username, password))
                {
                    user.MoveTo(destinationEntry);
                    user.CommitChanges();
                    destinationEntry.CommitChanges();
                    // Read after the move, so they hold the object's new location under the
                    // destination OU.
                    newPath = user.Path;
                    newDN = user.Properties[DNColumnName][0].ToString();
                }
            }
        }

        /// <summary>
        /// Removes the object from the specified group.
        /// </summary>
        public static void RemoveObjectFromGroup(string dc, string objectDN, string groupDN, string username, string password)
        {
            // Removes the object from one group on the given DC; nothing is committed when it is
            // not a member.
            string groupPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, groupDN);
            using (DirectoryEntry group = new DirectoryEntry(groupPath, username, password))
            {
                if (group.Properties["member"].Contains(objectDN))
                {
                    group.Properties["member"].Remove(objectDN);
                    group.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Adds the object to the specified group.
        /// </summary>
        public static void AddObjectToGroup(string dc, string objectDN, string groupDN, string username, string password)
        {
            // Adds the object to the group only when it is missing, so repeated calls commit
            // nothing.
            string groupPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, groupDN);
            using (DirectoryEntry group = new DirectoryEntry(groupPath, username, password))
            {
                if (!group.Properties["member"].Contains(objectDN))
                {
                    group.Properties["member"].Add(objectDN);
                    group.CommitChanges();
                }
            }
        }

        /// <summary>
        /// Removes the object from all groups.
        /// </summary>
        public static void RemoveObjectFromAllGroups(string dc, string objectDN, string username, string password)
        {
            // Get the groups which the object belongs to
            string adPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, objectDN);
            // Membership is read from the object's memberOf, and each listed group is edited on
            // the same DC; groups not listed in memberOf are left untouched.
            using (DirectoryEntry entry = new DirectoryEntry(adPath, username, password))
            {
                // An object with no memberOf values returns without any change.
                if (!entry.Properties.Contains("memberOf"))
                {
                    return;
                }
                PropertyValueCollection val = entry.Properties["memberOf"];
                foreach (string currGroup in val)
                {
                    // Each memberOf value is a group DN, bound here through the same DC and
                    // credentials.
                    using (DirectoryEntry group = new DirectoryEntry(String.Format("{0}{1}/{2}", LDAPPathRoot, dc, currGroup), username, password))
                    {
                        if (group.Properties["member"].Contains(objectDN))
                        {
                            group.Properties["member"].Remove(objectDN);
                            group.CommitChanges();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the expiration date for an object.
        /// </summary>
        /// <param name="dc">The domain controller.</param>
        /// <param name="objectDN">The distinguished name of the AD object.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        /// <param name="expiryDate">The expiry date.</param>
        public static void SetExpirationDate(string dc, string objectDN, string username, string password, DateTime expiryDate)
        {
            string adPath = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, objectDN);
            using (DirectoryEntry entry = new DirectoryEntry(adPath, username, password))
            {
                // Goes through the ADSI AccountExpirationDate property rather than writing
                // accountExpires directly, so the date conversion happens on that side.
                entry.InvokeSet("AccountExpirationDate", new object[] { expiryDate });
                entry.CommitChanges();
            }
        }

        /// <summary>
        /// Deletes the AD object.
        /// </summary>
        /// <param name="dc">The dc.</param>
        /// <param name="objectDN">The object distinguished name.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        public static void DeleteObject(string dc, string objectDN, string username, string password)
        {
            string path = String.Format("{0}{1}/{2}", LDAPPathRoot, dc, objectDN);
            using (DirectoryEntry entry = new DirectoryEntry(path, username, password))
            {
                // DeleteTree removes the object together with any child objects beneath it.
                entry.DeleteTree();
                entry.CommitChanges();
            }
        }

        /// <summary>
        /// Returns null when the computer's domain cannot be found, for example on a machine
        /// outside any domain.
        /// </summary>
        public static string GetMachineDomainName()
        {
            string domainName = null;
            try
            {
                using (var d = Domain.GetComputerDomain())
                {
                    domainName = d.Name;
                }
            }
            catch (Exception)
            {
                // Ignore exceptions - machine may not even be part of a domain.                
            }
            return domainName;
        }

        /// <summary>
        /// Returns the names of all DCs of the domain, with the DC that FindOne returns moved to
        /// the front so RetrieveData and RefreshDataRow build rows from it first.
        /// </summary>
        public static List<string> GetDomainControllers(string domainName, string username, string password)
        {
            // An empty user name becomes null, along with the password, so the directory context
            // runs under the current process's own credentials.
            if (string.IsNullOrEmpty(username))
            {
                username = null;
                password = null;
            }
            List<string> dcs = new List<string>();
            DirectoryContext context = new DirectoryContext(DirectoryContextType.Domain, domainName, username, password);
            foreach (DomainController currDC in DomainController.FindAll(context))
            {
                dcs.Add(currDC.Name);
            }
            DomainController locatedDC = DomainController.FindOne(context);
            int locatedDCIndex = dcs.IndexOf(locatedDC.Name);
            if (locatedDCIndex != -1)
            {
                dcs.RemoveAt(locatedDCIndex);
                dcs.Insert(0, locatedDC.Name);// Put this DC first so the import process works on it first
            }
            return dcs;
        }

        /// <summary>
        /// Scans every domain of the forest. The result array holds, in order: the domain names; a
        /// map from DC display name to DNS host name; a map from host name to domain; and a map
        /// from domain to whether its DC lookup succeeded. Every error is logged rather than
        /// thrown.
        /// </summary>
        public static object[] GetDomainsAndDcs(string username, string password)
        {
            Dictionary<string, string> dcsWithStatus = null;
            List<string> domains = new List<string>();
            var dcHostNames = new Dictionary<string, string>();
            var dcsWithDomain = new Hashtable();
            var domainStatus = new Hashtable();
            if (String.IsNullOrEmpty(username))
            {
                username = null;
                password = null;
            }
            try
            {
                // A forest context without credentials uses the current user's identity.
                DirectoryContext context = username == null ?
                    new DirectoryContext(DirectoryContextType.Forest) :
                    new DirectoryContext(DirectoryContextType.Forest, username, password);
                Forest forest = Forest.GetForest(context);
                foreach (Domain domain in forest.Domains)
                {
                    domains.Add(domain.Name);
                    try
                    {
                        // A failure for one domain is logged and leaves dcsWithStatus null, which
                        // marks that domain as failed below.
                        dcsWithStatus = ADUtilities.GetDcsWithStatus(domain.Name, username, password);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(ex);
                    }

                    // dcsWithStatus is set back to null after use, so a failure in the next domain
                    // cannot reuse this domain's DC list. A DC name seen twice would make Add
                    // throw, and the outer catch would end the scan with what was gathered so far.
                    if (dcsWithStatus != null)
                    {
                        domainStatus.Add(domain.Name, true);
                        foreach (KeyValuePair<string, string> currKV in dcsWithStatus)
                        {
                            dcHostNames.Add(currKV.Key, currKV.Value);
                            dcsWithDomain.Add(currKV.Value, domain.Name);
                        }
                        dcsWithStatus = null;
                    }
                    else
                    {
                        domainStatus.Add(domain.Name, false);
                        // Denotes a failed getting of the DC. There could be errors with this domain
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
            }
            // On a forest-level failure the partly filled collections are still returned.
            return new object[] { domains, dcHostNames, dcsWithDomain, domainStatus };
        }

        /// <summary>
        /// Gets the schema LDAP properties.
        /// </summary>
        public static List<string> GetSchemaLDAPProperties(string domainController, string username, string password)
        {
            // Lists the attribute names of the user and computer schema classes without
            // duplicates, for picking columns.
            List<string> ldapProperties = new List<string>();
            DirectoryContext context;
            // An empty user name uses a context without credentials.
            if (!String.IsNullOrEmpty(username))
            {
                context = new DirectoryContext(DirectoryContextType.DirectoryServer, domainController, username, password);
            }
            else
            {
                context = new DirectoryContext(DirectoryContextType.DirectoryServer, domainController);
            }
            using (ActiveDirectorySchema schema = ActiveDirectorySchema.GetSchema(context))
            {
                AddClassProperties(schema, "user", ldapProperties);
                AddClassProperties(schema, "computer", ldapProperties);
            }
            return ldapProperties;
        }

        private static void AddClassProperties(ActiveDirectorySchema schema, string classLDAPDisplayName, ICollection<string> properties)
        {
            foreach (ActiveDirectorySchemaProperty currProperty in schema.FindClass(classLDAPDisplayName).GetAllProperties())
            {
                // The three tokenGroups attributes are left out of the list.
                if (!properties.Contains(currProperty.Name) && currProperty.Name != "tokenGroups" &&
                    currProperty.Name != "tokenGroupsGlobalAndUniversal" && currProperty.Name != "tokenGroupsNoGCAcceptable")
                {
                    properties.Add(currProperty.Name);
                }
            }
        }

        /// <summary>
        /// Gets the root containers.
        /// </summary>
        public static List<ADContainer> GetRootContainers(List<string> domainNames, string username, string password)
        {
            // Builds one domain-type root node per domain name, binding to the domain DN built
            // from the dotted name.
            List<ADContainer> containers = new List<ADContainer>();
            foreach (string currDomain in domainNames)
            {
                using (var entry = new DirectoryEntry(string.Format("{0}{1}", LDAPPathRoot, GetDomainDNFromName(currDomain)), username, password))
                {
                    ADContainer container = new ADContainer
                        {
                            Type = ContainerType.Domain,
                            Path = entry.Path,
                            Name = currDomain,
                            DistinguishedName = entry.Properties[DNColumnName][0].ToString()
                        };
                    containers.Add(container);
                }
            }
            return containers;
        }

        /// <summary>
        /// Single-domain form of GetRootContainers.
        /// </summary>
        public static ADContainer GetRootContainer(string domainName, string username, string password)
        {
            ADContainer result = new ADContainer();
            using (var entry = new DirectoryEntry(string.Format("{0}{1}", LDAPPathRoot, GetDomainDNFromName(domainName)), username, password))
            {
                result.Type = ContainerType.Domain;
                result.Path = entry.Path;
                result.Name = domainName;
                result.DistinguishedName = entry.Properties[DNColumnName][0].ToString();
            }
            return result;
        }

        /// <summary>
        /// Gets the child containers.
        /// </summary>
        public static List<ADContainer> GetChildContainers(string path, string username, string password, bool includeGroups)
        {
            // Empty credentials become null independently here, unlike elsewhere where an empty
            // user name also nulls the password.
            List<ADContainer> containers = new List<ADContainer>();
            if (String.IsNullOrEmpty(username))
            {
                username = null;
            }
            if (String.IsNullOrEmpty(password))
            {
                password = null;
            }
            using (DirectoryEntry entry = new DirectoryEntry(path, username, password))
            {
                using (DirectorySearcher searcher = new DirectorySearcher(entry))
                {
                    if (includeGroups)
                    {
                        searcher.Filter = ContainerFilterWithGroups;
                    }
                    else
                    {
                        searcher.Filter = ContainerFilter;
                    }
                    searcher.PropertiesToLoad.AddRange(new[]
                                             {
                                                 "name",
                                                 "objectClass",
                                                 DNColumnName
                                             });
                    // Only direct children are listed; the tree UI is expected to call again for
                    // deeper levels.
                    searcher.SearchScope = SearchScope.OneLevel;
                    searcher.PageSize = 1000;
                    using (SearchResultCollection results = searcher.FindAll())
                    {
                        foreach (SearchResult result in results)
                        {
                            ADContainer container = new ADContainer();
                            containers.Add(container);
                            container.Name = result.Properties["name"][0].ToString();
                            container.DistinguishedName = result.Properties[DNColumnName][0].ToString();
                            container.Path = result.Path;
                            // The node type comes from the last value of objectClass. A group or OU is
                            // recognised by name, and anything else the filter let through, such as
                            // the Users or Computers container, is a plain container.
                            switch (result.Properties["objectClass"][
                                result.Properties["objectClass"].Count - 1].ToString())
                            {
                                case "group":
                                    container.Type = ContainerType.Group;
                                    break;
                                case "organizationalUnit":
                                    container.Type = ContainerType.OrganizationalUnit;
                                    break;
                                default:
                                    container.Type = ContainerType.Container;
                                    break;
                            }
                        }
                    }
                }
            }
            return containers;
        }

        /// <summary>
        /// Gets the groups.
        /// </summary>
        public static List<ADGroup> GetGroups(string domainName, string username, string password)
        {
            // Lists every group in the whole domain subtree, sorted by name on the server.
            List<ADGroup> groups = new List<ADGroup>();
            using (DirectoryEntry entry = new DirectoryEntry(string.Format("{0}{1}", LDAPPathRoot, GetDomainDNFromName(domainName)), username, password))
            {
                using (DirectorySearcher searcher = new DirectorySearcher(entry))
                {
                    searcher.Filter = GroupsFilter;
                    searcher.PropertiesToLoad.AddRange(new[]
                                             {
                                                 "name",
                                                 "objectClass",
                                                 DNColumnName
                                             });
                    searcher.PageSize = 1000;
                    searcher.Sort.PropertyName = "name";
                    searcher.Sort.Direction = SortDirection.Ascending;
                    foreach (SearchResult result in searcher.FindAll())
                    {
                        ADGroup group = new ADGroup();
                        groups.Add(group);
                        group.Name = result.Properties["name"][0].ToString();
                        group.DistinguishedName = result.Properties[DNColumnName][0].ToString();
                        group.Path = result.Path;
                    }
                }
            }
            return groups;
        }

        /// <summary>
        /// Gets the default account policy for the domain.
        /// </summary>
        public static AccountPolicy GetAccountPolicy(string domainName, string username, string password)
        {
            // Reads the password and lockout settings stored on the domain root object. Interval
            // values are stored as negative 100-nanosecond counts, so their absolute value becomes
            // the TimeSpan; zero leaves the property unset, and long.MinValue becomes the largest
            // TimeSpan.
            AccountPolicy accountPolicyResult = new AccountPolicy();
            using (DirectoryEntry entry = new DirectoryEntry(string.Format("{0}{1}", LDAPPathRoot, GetDomainDNFromName(domainName)), username, password))
            {
                using (DirectorySearcher searcher = new DirectorySearcher(entry))
                {
                    searcher.Filter = "(objectClass=domainDNS)";
                    searcher.PropertiesToLoad.AddRange(new[]
                                              {
                                                  "maxPwdAge", 
                                                  "minPwdAge", 
                                                  "minPwdLength", 
                                                  "pwdProperties", 
                                                  "pwdHistoryLength", 
                                                  "lockoutDuration", 
                                                  "lockOutObservationWindow", 
                                                  "lockoutThreshold"
                                              });
                    // Base scope reads only the domain object itself.
                    searcher.SearchScope = SearchScope.Base;
                    SearchResult searchResult = searcher.FindOne();
                    if (searchResult.Properties.Contains("maxPwdAge"))
                    {
                        // For example, a raw value of -36288000000000 becomes 36288000000000
                        // ticks, which is 42 days.
                        long rawMaxPasswordAge = (long)searchResult.Properties["maxPwdAge"][0];
                        // long.MinValue is mapped before Math.Abs, which would throw an
                        // OverflowException for it.
                        long maxPwdAge = rawMaxPasswordAge == long.MinValue ? long.MaxValue : System.Math.Abs(rawMaxPasswordAge);
                        if (maxPwdAge != 0)
                        {
                            accountPolicyResult.MaximumPasswordAge = TimeSpan.FromTicks(maxPwdAge);
                        }
                    }
                    if (searchResult.Properties.Contains("minPwdAge"))
                    {
                        long rawMinPasswordAge = (long)searchResult.Properties["minPwdAge"][0];
                        long minPwdAge = rawMinPasswordAge == long.MinValue ? long.MaxValue : System.Math.Abs(rawMinPasswordAge);
                        if (minPwdAge != 0)
                        {
                            accountPolicyResult.MinimumPasswordAge = TimeSpan.FromTicks(minPwdAge);
                        }
                    }
                    if (searchResult.Properties.Contains("minPwdLength"))
                    {
                        // Counts and bit flags are stored as plain integers and are copied without
                        // conversion.
                        accountPolicyResult.MinimumPasswordLength = (int)searchResult.Properties["minPwdLength"][0];
                    }
                    if (searchResult.Properties.Contains("pwdHistoryLength"))
                    {
                        accountPolicyResult.PasswordHistoryLength = (int)searchResult.Properties["pwdHistoryLength"][0];
                    }
                    if (searchResult.Properties.Contains("pwdProperties"))
                    {
                        accountPolicyResult.PasswordProperties = (PasswordProperties)searchResult.Properties["pwdProperties"][0];
                    }
                    if (searchResult.Properties.Contains("lockoutDuration"))
                    {
                        // Converted the same way as the password ages.
                        long rawLockoutDuration = (long)searchResult.Properties["lockoutDuration"][0];
                        long lockoutDuration = rawLockoutDuration == long.MinValue ? long.MaxValue : System.Math.Abs(rawLockoutDuration);
                        if (lockoutDuration != 0)
                        {
                            accountPolicyResult.LockoutDuration = new TimeSpan(lockoutDuration);
                        }
                    }
                    if (searchResult.Properties.Contains("lockoutThreshold"))
                    {
                        accountPolicyResult.LockoutThreshold = (int)searchResult.Properties["lockoutThreshold"][0];
                    }
                    if (searchResult.Properties.Contains("lockOutObservationWindow"))
                    {
                        long rawWindow = (long)searchResult.Properties["lockOutObservationWindow"][0];
                        long window = rawWindow == long.MinValue ? long.MaxValue : System.Math.Abs(rawWindow);
                        if (window != 0)
                        {
                            accountPolicyResult.LockoutObservationWindow = new TimeSpan(window);
                        }
                    }
                }
            }
            return accountPolicyResult;
        }

        /// <summary>
        /// Turns a dotted domain name into its DN, for example "a.b.c" into "DC=a,DC=b,DC=c"; the
        /// trailing comma is trimmed.
        /// </summary>
        private static string GetDomainDNFromName(string domainName)
        {
            StringBuilder sb = new StringBuilder();
            string[] parts = domainName.Trim().Split(new[] { '.' });
            foreach (string currPart in parts)
            {
                sb.AppendFormat("DC={0},", currPart);
            }
            return sb.ToString().TrimEnd(new[] { ',' });
        }

        /// <summary>
        /// Gets the maximum password age of a fine-grained password policy.
        /// </summary>
        public static TimeSpan? GetPsoMaxPassAge(DirectoryEntry psoEntry)
        {
            // A null entry yields null, which GetPasswordExpiryDate then treats as having no
            // expiry.
            if (psoEntry != null)
            {
                // long.MinValue maps to TimeSpan.MaxValue, which GetPasswordExpiryDate checks;
                // other values are negative intervals turned positive, so -36288000000000 gives 42
                // days.
                long maxPwdAgeTicks = SearchAttributeValue(psoEntry, "msDS-MaximumPasswordAge");
                if (maxPwdAgeTicks == long.MinValue)
                {
                    return new TimeSpan(long.MaxValue);
                }
                return new TimeSpan(System.Math.Abs(maxPwdAgeTicks));
            }
            return null;
        }

        /// <summary>
        /// Reads one large-integer attribute from the entry itself with a base-scope presence
        /// filter, returning -1 when the entry does not match or the attribute is absent.
        /// </summary>
        private static long SearchAttributeValue(DirectoryEntry entry, string attr)
        {
            using (DirectorySearcher searcher =
                new DirectorySearcher(entry, string.Format("({0}=*)", attr), new[] { attr }, SearchScope.Base))
            {
                SearchResult searchResult = searcher.FindOne();
                if (searchResult == null)
                {
                    return -1;
                }
                if (searchResult.Properties.Contains(attr))
                {
                    return (long)searchResult.Properties[attr][0];
                }
                return -1;
            }
        }

        /// <summary>
        /// Describes how far the date is from now, in either direction, using days, hours and
        /// minutes; seconds are dropped. A gap of 1 day, 2 hours and 30 minutes gives "1 day 2
        /// hours 30 minutes", and anything under a minute gives an empty string.
        /// </summary>
        public static string FriendlyDateFormat(DateTime date)
        {
            StringBuilder result = new StringBuilder();
            // Math.Abs on the ticks makes future and past dates read the same, so callers must
            // decide for themselves whether the date has passed.
            TimeSpan difference = new TimeSpan(System.Math.Abs(DateTime.Now.Subtract(date).Ticks));
            if (difference.Days > 0)
            {
                result.AppendFormat("{0} {1}", difference.Days, difference.Days > 1 ? "days" : "day");
            }
            if (difference.Hours > 0)
            {
                result.AppendFormat("{0}{1} {2}", result.Length > 0 ? " " : string.Empty, difference.Hours,
                                    difference.Hours > 1 ? "hours" : "hour");
            }
            if (difference.Minutes > 0)
            {
                result.AppendFormat("{0}{1} {2}", result.Length > 0 ? " " : string.Empty, difference.Minutes,
                                    difference.Minutes > 1 ? "minutes" : "minute");
            }
            if (result.Length == 0)
            {
                return string.Empty;
            }
            return result.ToString();
        }

        /// <summary>
        /// Maintains the logon record for a user in order to identify who was the "Last Authenticated DC".
        /// </summary>
        /// <param name="retrievedLastLogon">The retrieved last logon timestamp for the object from SearchResult</param>
        /// <param name="dcName">Name of the dc.</param>
        public static void MaintainLogonRecord(SearchResult result, string dcName, DateTime? retrievedLastLogon)
        {
            // Adds one (DC, logon time) pair under the account's sAMAccountName. The HashSet keeps
            // only distinct pairs, so the same DC reporting the same time twice is stored once,
            // while different times from one DC each get an entry.
            if (UserLogonData == null)
                UserLogonData = new Dictionary<string, HashSet<KeyValuePair<string, DateTime?>>>();

            // Results without sAMAccountName are not recorded.
            if (result.Properties.Contains(SamAccountColumnName))
            {
                string userName = result.Properties[SamAccountColumnName][0].ToString();
                var newKV = new KeyValuePair<string, DateTime?>(dcName, retrievedLastLogon);// Keep a record of every logon, use a hashset to keep unique
                bool newUser = true;
                // The set is fetched and modified in place; writing it back under the same key
                // changes nothing further.
                if (UserLogonData.ContainsKey(userName))
                {
                    KeyValuePair<string, HashSet<KeyValuePair<string, DateTime?>>> kv = UserLogonData.FirstOrDefault(t => t.Key == userName);
                    HashSet<KeyValuePair<string, DateTime?>> values = kv.Value;
                    values.Add(newKV);
                    UserLogonData[userName] = values;
                    newUser = false;
                }
                if (newUser)
                {
                    UserLogonData.Add(userName, new HashSet<KeyValuePair<string, DateTime?>> { newKV });
                }
            }
        }

        /// <summary>
        /// Sets the last authenticated DC.
        /// </summary>
        /// <param name="retrievedLastLogon">The retrieved last logon timestamp for the object from SearchResult</param>
        /// <param name="dc">The DC.</param>
        /// <param name="dr">The data row</param>
        /// <param name="columns">The columns.</param>
        /// <param name="isFirstRun">Indicates whether the call comes from SetRowColumns, which builds the row, rather than from a later DC's update</param>
        public static void SetLastAuthenticatedDC(DateTime? retrievedLastLogon, string dc, DataRow dr, List<Column> columns,
            bool isFirstRun)
        {
            // Chooses which DC to credit with the newest logon and writes it into the row. A null
            // time leaves the row's DC and time unchanged.
            if (!retrievedLastLogon.HasValue)
                return;

            // Update pass: this DC is credited when the row had no earlier time or when its value
            // beats PrevDCLastLogon. With the row at 10:00 and this DC at 11:00 it wins; equal or
            // older times leave the earlier DC in place.
            if (!isFirstRun)
            {
                if (PrevDCLastLogon.HasValue && (retrievedLastLogon.Value > PrevDCLastLogon))
                {
                    SetAuthTimeAndDC(dr, retrievedLastLogon.Value, columns, dc);
                }
                else if (!PrevDCLastLogon.HasValue)
                {
                    SetAuthTimeAndDC(dr, retrievedLastLogon.Value, columns, dc);
                }
            }
            else // Is first run
            {
                // First run: an older time than the RealLastLogon already recorded keeps the
                // previously credited DC; otherwise this time becomes the new RealLastLogon.
                if (RealLastLogon.HasValue && (retrievedLastLogon.Value < RealLastLogon.Value))
                {
                    if (!string.IsNullOrEmpty(LastAuthenticatedDC))
                        dc = LastAuthenticatedDC;
                }
                else // No greater logon exists
                {
                    RealLastLogon = retrievedLastLogon.Value;
                }
                // The time written is always this call's value, even when the DC name was swapped
                // for the earlier one.
                SetAuthTimeAndDC(dr, retrievedLastLogon.Value, columns, dc);
            }
        }

        /// <summary>
        /// Sets the authentication time and DC for the object in the datarow.
        /// </summary>
        /// <param name="dr">The data row</param>
        /// <param name="retrievedLastLogon">The retrieved last logon timestamp for the object from SearchResult</param>
        /// <param name="columns">Columns from Grid</param>
        /// <param name="dc">Name of the DC</param>
        private static void SetAuthTimeAndDC(DataRow dr, DateTime retrievedLastLogon, List<Column> columns, string dc)
        {
            // Writes the time and then every LastAuthenticatedDCColumn; the static
            // LastAuthenticatedDC changes only when such a column exists.
            dr[ADUtilities.LatestAuthenticationTimeColumnName] = retrievedLastLogon;

            foreach (Column currCol in columns.FindAll(c => c is LastAuthenticatedDCColumn))
            {
                dr[currCol.ID] = LastAuthenticatedDC = dc;
            }
        }

        /// <summary>
        /// Gets the list of DCs in a domain along with their RODC status.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="username">The username.</param>
        /// <param name="password">The password.</param>
        private static Dictionary<string, string> GetDcsWithStatus(string domainName, string username, string password)
        {
            // Returns a map from display name to DNS host name for the domain's DCs, where the
            // display name gets a "(Read only)" suffix for primaryGroupID 521.
            Dictionary<string, string> result = new Dictionary<string, string>();
            if (String.IsNullOrEmpty(username))
            {
                username = null;
                password = null;
            }
            // Binds to the domain by DN without naming a server, so any reachable DC answers.
            var entry = new DirectoryEntry(string.Format("{0}{1}", LDAPPathRoot, GetDomainDNFromName(domainName)), username, password);
            using (entry)
            using (DirectorySearcher searcher = new DirectorySearcher(entry))
            {
                // Matches computer objects whose primaryGroupID is one of the two values checked
                // below.
                searcher.Filter = "(&(objectCategory=computer)(objectClass=computer)(|((primaryGroupID=516)(primaryGroupID=521"+
                                 "))))";
                searcher.PropertiesToLoad.AddRange(new[]
                                                {
                                                    "dNSHostName",
                                                   "primaryGroupID"
                                                });
                using (SearchResultCollection results = searcher.FindAll())
                {
                    foreach (SearchResult searchResult in results)
                    {
                        string dcName = Convert.ToString(searchResult.Properties["dNSHostName"][0]);
                        string dcStatus = Convert.ToString(searchResult.Properties["primaryGroupID"][0]);
                        string hostName = dcName;
                        int primaryGroupId;
                        // A primaryGroupID that does not parse leaves the name unmarked.
                        if (int.TryParse(dcStatus, out primaryGroupId))
                        {
                            dcName = string.Format(primaryGroupId == 521 ? "{0} (Read only)" : "{0}", dcName);
                        }
                        // Two DCs with the same display name would make Add throw; GetDomainsAndDcs
                        // logs that as a failed domain.
                        result.Add(dcName, hostName);
                    }
                }
            }
            return result;
        }
    }
}
