/*
 * Moves schedule settings between the wizard's pages and the scheduling model in both directions.
 * The Set… methods copy a QueryInfo, export or report settings, or an ActionSchedule into the
 * controls, and the Get… methods build fresh objects from what the controls hold. InitFormControls
 * needs to run first, since it fills the drop-downs, radio groups and day list that the setters
 * search and the getters cast. UpdateControlsFromSchedule loads a whole schedule through the
 * setters, and GetScheduleFromControls assembles one through the getters, keeping the ID, enabled
 * state and run history remembered in form fields. Selected domain controllers travel through the
 * application settings, and the column list lives in _selectedColumns, shared with the column
 * selector dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;
using TrueLastLogon.Reporting;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Exporting;
using TrueLastLogon.Exporting.Database;
using System.Globalization;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Configuration;
using Action = TrueLastLogon.Management.Actions.Action;

namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : XtraForm
    {
        /// <summary>
        /// Loads a saved query into the query page: domain, domain controllers, OUs, credentials,
        /// object kinds, report, columns with their preset, sort, free-text filter and quick
        /// filter. A null query leaves every control as it is.
        /// </summary>
        private void SetQueryInfoControls(QueryInfo query)
        {
            if (query == null)
                return;

            cbDomains.EditValue = query.DomainName;
            // The domain controllers are not held by a control but in the application settings,
            // which GetQueryInfoFromControls reads back. A null or empty DC array leaves the saved
            // selection untouched instead of clearing it.
            if (query.DCs != null && query.DCs.Length > 0)
            {
                Properties.Settings.Default.SelectedDCs.Clear();
                foreach (string dc in query.DCs)
                {
                    Properties.Settings.Default.SelectedDCs.Add(dc);
                }
            }
            // Joins the OUs into one text with the configured split character, the inverse of the
            // Split in GetQueryInfoFromControls. If that character were ';', the OUs "OU=A" and
            // "OU=B" would show as "OU=A;OU=B".
            cbOUs.EditValue = string.Join(Properties.Settings.Default.OUsSplitCharacter.ToString(CultureInfo.InvariantCulture), query.OUs);
            if (!string.IsNullOrEmpty(query.Username))
            {
                txtUsername.Text = query.Username;
                txtPassword.Text = query.Password;
            }
            // Each box is checked when its flag is set in ObjectClasses, because the masked value
            // converts to true whenever it is non-zero.
            cbObjectsUsers.Checked = Convert.ToBoolean(query.ObjectClasses & ObjectClass.Users);
            cbObjectsComputers.Checked = Convert.ToBoolean(query.ObjectClasses & ObjectClass.Computers);

            if (query.Report != null)
            {
                // Picks the first combo item whose ReportType equals the saved report's type and
                // skips entries that are not ReportComboBoxItem. If nothing matches, cbReports
                // keeps its current value.
                foreach (object reportItem in cbReports.Properties.Items.Cast<object>()
                                                                  .Select(item => new { item, comboBoxItem = item as ReportComboBoxItem })
                                                                  .Where(c => c.comboBoxItem != null && c.comboBoxItem.ReportType == query.Report.Type)
                                                                  .Select(c => c.item))
                {
                    cbReports.EditValue = reportItem;
                    break;
                }
            }

            // The field and the column selector dialog are given the same list. The preset lookup
            // then finds a preset with these columns, or null when they match none.
            _selectedColumns = _columnSelectorDialog.SelectedColumns = _columnsSettings.GetColumnsByIDs(query.ColumnsIDs);
            PresetColumnList preset = _columnsSettings.FindPresetByColumns(_selectedColumns);
            // A null preset makes the drop-down show the Custom entry.
            SetPresetInDropDown(preset);

            // Rebuilds the sort-column list from the loaded columns before applying the saved sort
            // text, so the saved column can only be selected if it is among them.
            SetSortControls(_selectedColumns, query.DataSort);
            txtFilter.Text = query.DataFilter;
            // A query with no quick filter leaves the quick-filter controls unchanged.
            if (query.QuickFilter.HasValue)
            {
                foreach (object item in cbQuickFilters.Properties.Items)
                {
                    if (item is QuickFiltersComboBoxItem)
                    {
                        QuickFiltersComboBoxItem quickFiltersComboBoxItem = item as QuickFiltersComboBoxItem;
                        if (quickFiltersComboBoxItem.FilterType == query.QuickFilter.Value)
                        {
                            cbQuickFilters.SelectedItem = quickFiltersComboBoxItem;
                            switch (quickFiltersComboBoxItem.FilterType)
                            {
                                case QuickFilterType.NotLoggedOnInXDays:
                                case QuickFilterType.LoggedOnInXDays:
                                case QuickFilterType.PasswordExpiresInLessThanXDays:
                                case QuickFilterType.PasswordExpiresInMoreThanXDays:
                                case QuickFilterType.AccountExpiresInTheNextXDays:
                                    // The five day-count filters carry their day count as the
                                    // first parameter, and it is only shown when stored as a boxed
                                    // int. Any other numeric type leaves the spin editor as it is.
                                    if (query.QuickFilterParameters != null && query.QuickFilterParameters.Length > 0 && query.QuickFilterParameters[0] is int)
                                    {
                                        spinQuickFilterDays.Value = (int)query.QuickFilterParameters[0];
                                    }
                                    break;
                                default:
                                    break;
                            }
                            // Stops at the first item of the matching filter type.
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new QueryInfo from the query page. Blank optional fields stay unset, so
        /// SetQueryInfoControls can tell what was never entered.
        /// </summary>
        private QueryInfo GetQueryInfoFromControls()
        {
            QueryInfo queryInfo = new QueryInfo();

            // cbDomains and cbOUs must hold a value here, because ToString is called directly on
            // their EditValue.
            queryInfo.DomainName = cbDomains.EditValue.ToString();
            if (Properties.Settings.Default.SelectedDCs != null && Properties.Settings.Default.SelectedDCs.Count != 0)
            {
                queryInfo.DCs = Properties.Settings.Default.SelectedDCs.ToArray();
            }
            // An empty OU text still yields a single empty string element, because Split never
            // returns an empty array.
            queryInfo.OUs = cbOUs.EditValue.ToString().Split(Properties.Settings.Default.OUsSplitCharacter);
            // The user name is stored trimmed and the password exactly as typed. The password is
            // only kept when it contains something other than blanks. With no user name, no
            // credentials are stored even if a password was typed.
            if (txtUsername.Text.Trim() != string.Empty)
            {
                queryInfo.Username = txtUsername.Text.Trim();
                if (txtPassword.Text.Trim() != string.Empty)
                {
                    queryInfo.Password = txtPassword.Text;
                }
            }
            // Each checked box ORs its flag into ObjectClasses. Checking both boxes sets both
            // flags.
            if (cbObjectsUsers.Checked)
            {
                queryInfo.ObjectClasses |= ObjectClass.Users;
            }
            if (cbObjectsComputers.Checked)
            {
                queryInfo.ObjectClasses |= ObjectClass.Computers;
            }

            if (cbReports.SelectedItem is ReportComboBoxItem)
            {
                // The report type is turned into its name, checked as a defined member and parsed
                // back. Only then is the matching report object looked up.
                string enumName = ((ReportComboBoxItem)cbReports.SelectedItem).ReportType.ToString();
                if (Enum.IsDefined(typeof(ReportType), enumName))
                {
                    ReportType reportType = (ReportType)Enum.Parse(typeof(ReportType), enumName, true);

                    // Report stays null when _reports holds no report of that type.
                    queryInfo.Report = _reports.FirstOrDefault(rpt => rpt.Type.Equals(reportType));
                }
            }

            // Only the column IDs are stored. SetQueryInfoControls turns them back into columns
            // through GetColumnsByIDs.
            queryInfo.ColumnsIDs = ColumnsSettings.GetColumnsIDs(_selectedColumns);
            // The DefaultSort entry is a string, not a Column, so choosing it leaves DataSort
            // null.
            if (cbSortColumn.EditValue is Column)
            {
                Column sortColumn = (Column)cbSortColumn.EditValue;
                // Anything other than the ascending text counts as descending.
                string sortOrder = (string)cbSortOrder.EditValue == Properties.Resources.SortAscending ? "ASC" : "DESC";
                // Sorting by a column with ID LastLogon in descending order gives "[LastLogon]
                // DESC", the form SetSortControls parses.
                queryInfo.DataSort = string.Format("[{0}] {1}", sortColumn.ID, sortOrder);
            }
            if (txtFilter.Text.Trim() != string.Empty)
            {
                queryInfo.DataFilter = txtFilter.Text.Trim();
            }
            // The "none" entry is a plain string, so it fails this test and QuickFilter stays
            // unset.
            if (cbQuickFilters.SelectedItem is QuickFiltersComboBoxItem)
            {
                QuickFiltersComboBoxItem item = (QuickFiltersComboBoxItem)cbQuickFilters.SelectedItem;
                queryInfo.QuickFilter = item.FilterType;
                switch (queryInfo.QuickFilter)
                {
                    case QuickFilterType.NotLoggedOnInXDays:
                    case QuickFilterType.LoggedOnInXDays:
                    case QuickFilterType.PasswordExpiresInLessThanXDays:
                    case QuickFilterType.PasswordExpiresInMoreThanXDays:
                    case QuickFilterType.AccountExpiresInTheNextXDays:
                        // Only the day-count filters get a parameter: the spin value as a single
                        // int, the boxed int SetQueryInfoControls expects.
                        queryInfo.QuickFilterParameters = new object[] { Convert.ToInt32(spinQuickFilterDays.Value) };
                        break;
                    default:
                        break;
                }
            }

            return queryInfo;
        }

        /// <summary>
        /// Shows saved export settings on the export page, switching the radio group to file or
        /// database export first. A null argument, or a type that is neither, changes nothing.
        /// </summary>
        private void SetExportInfoControls(ExportInfo exportInfo)
        {
            if (exportInfo == null)
                return;

            if (exportInfo is FileExportInfo)
            {
                rbgExportFormat.EditValue = typeof(FileExportInfo);

                FileExportInfo fileExportInfo = (FileExportInfo)exportInfo;
                if (fileExportInfo is CSVExportInfo)
                {
                    CSVExportInfo csvExportInfo = (CSVExportInfo)fileExportInfo;
                    // An encoding exists only for CSV, so the encoding drop-down is left alone for
                    // the other formats.
                    foreach (FileEncodingComboBoxItem item in cbFileEncoding.Properties.Items)
                    {
                        if (item.Encoding == csvExportInfo.Encoding)
                        {
                            cbFileEncoding.EditValue = item;
                            break;
                        }
                    }
                }
                // The option is matched by exact equality, so SaveToFile together with Email needs
                // the combined item added in InitFormControls; a single flag item would not match.
                foreach (FileActionComboBoxItem item in cbFileExportAction.Properties.Items)
                {
                    if (item.Option == fileExportInfo.ExportOptions)
                    {
                        cbFileExportAction.EditValue = item;
                        break;
                    }
                }
                // The format item is chosen by the runtime subtype of the export info, since the
                // format itself is not stored as a value.
                foreach (FileFormatComboBoxItem item in cbFileExportFormat.Properties.Items)
                {
                    if (item.Format == ExportFormat.CSV && fileExportInfo is CSVExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                    else if (item.Format == ExportFormat.XLS && fileExportInfo is XLSExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                    else if (item.Format == ExportFormat.XLSX && fileExportInfo is XLSXExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                    else if (item.Format == ExportFormat.PDF && fileExportInfo is PDFExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                }
                // File path and timestamp are only shown when the SaveToFile flag is set, and
                // email fields only when the Email flag is set, matching what
                // GetExportInfoFromControls stores.
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
                {
                    txtFile.Text = fileExportInfo.FilePath;
                    cbAppendTimestamp.Checked = fileExportInfo.AppendTimestamp;
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email))
                {
                    txtExportEmailRecipients.Text = fileExportInfo.EmailRecipients;
                    txtExportEmailSubject.Text = fileExportInfo.EmailSubject;
                }
            }
            else if (exportInfo is DatabaseExportInfo)
            {
                // The database branch fills the connection string and table name, and selects the
                // first table-action item equal to the stored action.
                rbgExportFormat.EditValue = typeof(DatabaseExportInfo);

                DatabaseExportInfo databaseExportInfo = (DatabaseExportInfo)exportInfo;
                txtConnectionString.EditValue = databaseExportInfo.ConnectionString;
                txtTableName.Text = databaseExportInfo.TableName;
                foreach (TableActionComboBoxItem item in cbTableAction.Properties.Items)
                {
                    if (item.Action == databaseExportInfo.TableAction)
                    {
                        cbTableAction.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new file or database export info from the export page, depending on the radio
        /// group.
        /// </summary>
        private ExportInfo GetExportInfoFromControls()
        {
            ExportInfo exportInfo;

            if ((Type)rbgExportFormat.EditValue == typeof(FileExportInfo))
            {
                // The format, encoding and action combos must each have an item selected, because
                // their EditValue is cast straight to the item type. InitFormControls selects
                // index 0 in each.
                ExportFormat exportFormat = ((FileFormatComboBoxItem)cbFileExportFormat.EditValue).Format;
                switch (exportFormat)
                {
                    case ExportFormat.CSV:
                        CSVExportInfo csvExportInfo = new CSVExportInfo();
                        exportInfo = csvExportInfo;
                        csvExportInfo.Encoding = ((FileEncodingComboBoxItem)cbFileEncoding.EditValue).Encoding;
                        break;
                    case ExportFormat.XLS:
                        exportInfo = new XLSExportInfo();
                        break;
                    case ExportFormat.XLSX:
                        exportInfo = new XLSXExportInfo();
                        break;
                    case ExportFormat.PDF:
                        exportInfo = new PDFExportInfo();
                        break;
                    default:
                        // Only the four formats handled above can be built; any other value throws
                        // NotSupportedException.
                        throw new NotSupportedException(string.Format("Export format '{0}' is not supported", exportFormat));
                }

                FileExportInfo fileExportInfo = (FileExportInfo)exportInfo;
                fileExportInfo.ExportOptions = ((FileActionComboBoxItem)cbFileExportAction.EditValue).Option;
                // Fields for an option that is not chosen keep their defaults. With only Email
                // chosen, for example, FilePath stays unset.
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
                {
                    fileExportInfo.FilePath = txtFile.Text.Trim();
                    fileExportInfo.AppendTimestamp = cbAppendTimestamp.Checked;
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email))
                {
                    fileExportInfo.EmailSubject = txtExportEmailSubject.Text.Trim();
                    fileExportInfo.EmailRecipients = txtExportEmailRecipients.Text.Trim();
                }
            }
            else
            {
                exportInfo = new DatabaseExportInfo();

                DatabaseExportInfo databaseExportInfo = (DatabaseExportInfo)exportInfo;
                databaseExportInfo.ConnectionString = Convert.ToString(txtConnectionString.EditValue);
                databaseExportInfo.TableName = txtTableName.Text.Trim();
                // Reads SelectedItem, the same property SetExportInfoControls sets for this combo,
                // and casts it to the item type.
                databaseExportInfo.TableAction = ((TableActionComboBoxItem)cbTableAction.SelectedItem).Action;
            }

            return exportInfo;
        }

        /// <summary>
        /// Shows a report schedule's file settings with the same mapping as the file branch of
        /// SetExportInfoControls. A null or non-file report info matches nothing and changes no
        /// control.
        /// </summary>
        private void SetReportInfoControls(ExportInfo reportInfo)
        {
            if (reportInfo is FileExportInfo)
            {
                rbgExportFormat.EditValue = typeof(FileExportInfo);

                FileExportInfo fileExportInfo = (FileExportInfo)reportInfo;
                if (fileExportInfo is CSVExportInfo)
                {
                    CSVExportInfo csvExportInfo = (CSVExportInfo)fileExportInfo;
                    foreach (FileEncodingComboBoxItem item in cbFileEncoding.Properties.Items)
                    {
                        if (item.Encoding == csvExportInfo.Encoding)
                        {
                            cbFileEncoding.EditValue = item;
                            break;
                        }
                    }
                }
                foreach (FileActionComboBoxItem item in cbFileExportAction.Properties.Items)
                {
                    if (item.Option == fileExportInfo.ExportOptions)
                    {
                        cbFileExportAction.EditValue = item;
                        break;
                    }
                }
                foreach (FileFormatComboBoxItem item in cbFileExportFormat.Properties.Items)
                {
                    if (item.Format == ExportFormat.CSV && fileExportInfo is CSVExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                    else if (item.Format == ExportFormat.XLS && fileExportInfo is XLSExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                    else if (item.Format == ExportFormat.XLSX && fileExportInfo is XLSXExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                    else if (item.Format == ExportFormat.PDF && fileExportInfo is PDFExportInfo)
                    {
                        cbFileExportFormat.EditValue = item;
                        break;
                    }
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
                {
                    txtFile.Text = fileExportInfo.FilePath;
                    cbAppendTimestamp.Checked = fileExportInfo.AppendTimestamp;
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email))
                {
                    txtExportEmailRecipients.Text = fileExportInfo.EmailRecipients;
                    txtExportEmailSubject.Text = fileExportInfo.EmailSubject;
                }
            }
        }

        /// <summary>
        /// Builds the report's file settings like the file branch of GetExportInfoFromControls. The
        /// radio group is not read, so a report schedule always gets file output.
        /// </summary>
        private ExportInfo GetReportInfoFromControls()
        {
            ExportInfo exportInfo;

            ExportFormat exportFormat = ((FileFormatComboBoxItem)cbFileExportFormat.EditValue).Format;
            switch (exportFormat)
            {
                case ExportFormat.CSV:
                    CSVExportInfo csvExportInfo = new CSVExportInfo();
                    exportInfo = csvExportInfo;
                    csvExportInfo.Encoding = ((FileEncodingComboBoxItem)cbFileEncoding.EditValue).Encoding;
                    break;
                case ExportFormat.XLS:
                    exportInfo = new XLSExportInfo();
                    break;
                case ExportFormat.XLSX:
                    exportInfo = new XLSXExportInfo();
                    break;
                case ExportFormat.PDF:
                    exportInfo = new PDFExportInfo();
                    break;
                default:
                    throw new NotSupportedException(string.Format("Export format '{0}' is not supported", exportFormat));
            }

            FileExportInfo fileExportInfo = (FileExportInfo)exportInfo;
            fileExportInfo.ExportOptions = ((FileActionComboBoxItem)cbFileExportAction.EditValue).Option;
            if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveToFile))
            {
                fileExportInfo.FilePath = txtFile.Text.Trim();
                fileExportInfo.AppendTimestamp = cbAppendTimestamp.Checked;
            }
            if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.Email))
            {
                fileExportInfo.EmailSubject = txtExportEmailSubject.Text.Trim();
                fileExportInfo.EmailRecipients = txtExportEmailRecipients.Text.Trim();
            }

            return exportInfo;
        }

        /// <summary>
        /// Adds an item for each action to whatever lbActions already holds; this method does not
        /// clear the list. The email subject and recipients are only loaded when SendReport is set.
        /// </summary>
        private void SetActionsControls(ActionSchedule actionsSchedule)
        {
            if (actionsSchedule.Actions != null)
            {
                foreach (Action action in actionsSchedule.Actions)
                {
                    lbActions.Items.Add(new ActionListBoxItem(action));
                }
            }
            cbSendActionsEmail.Checked = actionsSchedule.SendReport;
            if (actionsSchedule.SendReport)
            {
                txtActionEmailSubject.Text = actionsSchedule.EmailSubject;
                txtActionEmailRecipients.Text = actionsSchedule.EmailRecipients;
            }
        }

        /// <summary>
        /// Every item in lbActions must be an ActionListBoxItem, or the Cast throws. The actions
        /// come back in list order.
        /// </summary>
        private List<Action> GetActionsFromControls()
        {
            return lbActions.Items.Cast<ActionListBoxItem>().Select(item => item.Action).ToList();
        }

        /// <summary>
        /// Selects a preset, or the Custom entry when preset is null.
        /// </summary>
        private void SetPresetInDropDown(PresetColumnList preset)
        {
            // The change handler is detached so this programmatic selection does not run
            // cbPresets_EditValueChanged.
            cbPresets.EditValueChanged -= new EventHandler(cbPresets_EditValueChanged);

            if (preset != null)
            {
                cbPresets.EditValue = preset;
            }
            else
            {
                cbPresets.EditValue = Properties.Resources.Custom;
            }

            // The handler is attached again afterwards. Since removing a handler that is not
            // attached does nothing, it ends up attached exactly once when it started detached or
            // attached once.
            cbPresets.EditValueChanged += new EventHandler(cbPresets_EditValueChanged);
        }

        /// <summary>
        /// Refills the sort-column drop-down from columns and then applies a sort text in the "[ID]
        /// ASC|DESC" form. A null sortString keeps the previous selection if possible.
        /// </summary>
        private void SetSortControls(System.Collections.ICollection columns, string sortString)
        {
           // The current selection is remembered before the list is cleared, so it can be restored
           // when that column is still offered.
           object selectedItem = cbSortColumn.EditValue;
           cbSortColumn.Properties.Items.Clear();
           cbSortColumn.Properties.Items.AddRange(columns);
           // The DefaultSort entry is always put at index 0, ahead of the columns.
           cbSortColumn.Properties.Items.Insert(0, Properties.Resources.DefaultSort);
           // Contains compares with the list's equality check; a column that is no longer in the
           // list falls back to DefaultSort.
           if (cbSortColumn.Properties.Items.Contains(selectedItem))
           {
              cbSortColumn.EditValue = selectedItem;
           }
           else
           {
              cbSortColumn.EditValue = Properties.Resources.DefaultSort;
           }
           if (sortString != null)
           {
              // The brackets and the order are optional and the first match in the text is used.
              // "[LastLogon] DESC" gives SortColumn "LastLogon" and SortOrder "DESC", and
              // "LastLogon" alone gives an empty SortOrder.
              Match m = Regex.Match(sortString, @"\[?\s*(?<SortColumn>[^\]\s]+)\s*\]?\s*(?<SortOrder>ASC|DESC)?");
              if (m.Success)
              {
                 string sortColumnID = m.Groups["SortColumn"].Value;
                 string sortOrder = m.Groups["SortOrder"].Value;
                 Column sortColumn = _columnsSettings.GetColumnByID(sortColumnID);
                 if (sortColumn != null)
                 {
                    // A column that is known to the settings but not offered in the list leaves
                    // the column selection as it is, while the sort order below is still applied.
                    if (cbSortColumn.Properties.Items.Contains(sortColumn))
                    {
                       cbSortColumn.EditValue = sortColumn;
                    }
                    // An empty or ASC order selects ascending.
                    cbSortOrder.SelectedItem = sortOrder.Trim().ToUpper() == "DESC" ? Properties.Resources.SortDescending : Properties.Resources.SortAscending;
                 }
              }
           }
        }

        #region Schedule

        /// <summary>
        /// Fills the drop-downs, radio groups and day list, and gives every page its defaults: a
        /// daily trigger at the next full hour, users with the default column preset, and a CSV
        /// file saved to disk.
        /// </summary>
        private void InitFormControls()
        {
            rbgTriggerType.Properties.Items.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(MinuteTrigger), Properties.Resources.TriggerMinuteDesc),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(HourlyTrigger), Properties.Resources.TriggerHourlyDesc),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(OnceTrigger), Properties.Resources.TriggerOnceDesc),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(DailyTrigger), Properties.Resources.TriggerDailyDesc),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(WeeklyTrigger), Properties.Resources.TriggerWeeklyDesc),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(MonthlyTrigger), Properties.Resources.TriggerMonthlyDesc)
            });
            rbgTriggerType.EditValue = typeof(DailyTrigger);

            // Today plus the current hour plus one gives the next full hour. At 14:37 that is
            // 15:00 today, and at 23:10 it is 00:00 on the next day.
            DateTime nextHour = DateTime.Today.AddHours(DateTime.Now.Hour + 1);
            seMinutelyDuration.Value = 30;
            seHourlyDuration.Value = 1;
            // The once trigger uses the date of nextHour, which is tomorrow after 23:00, while the
            // daily start date stays today.
            deOnceStartDate.DateTime = nextHour.Date;
            deDailyStartDate.DateTime = DateTime.Today;
            seDailyRecurEvery.Value = 1;
            seMonthlyDay.Value = DateTime.Today.Day;
            teOnceStartTime.Time = teDailyStartTime.Time = teWeeklyStartTime.Time = teMonthlyStartTime.Time = nextHour;
            // Item day gets flag value 1 << day and the culture's DayNames[day] as its label.
            // DayNames starts at Sunday, so the lowest DaysOfTheWeek bit must stand for Sunday for
            // the labels to fit.
            for (int day = 0; day < 7; day++)
            {
                clsWeeklyDaysOfTheWeek.Items.Add(new DevExpress.XtraEditors.Controls.CheckedListBoxItem((DaysOfTheWeek)(1 << day))
                {
                    Description = CultureInfo.CurrentCulture.DateTimeFormat.DayNames[day]
                });
            }

            cbScheduleType.Properties.Items.AddRange(new[] { Properties.Resources.ExportScheduleTypeDesc, Properties.Resources.ActionsScheduleTypeDesc, Properties.Resources.ReportScheduleTypeDesc });
            cbScheduleType.EditValue = Properties.Resources.ExportScheduleTypeDesc;

            cbDomains.Properties.Items.AddRange(Properties.Settings.Default.DomainHistory);
            cbOUs.Properties.Items.AddRange(Properties.Settings.Default.OUsHistory);
            cbObjectsUsers.Checked = true;
            if (_reports != null)
            {
                // Reports are grouped by their type name: any name containing "Computer" goes
                // under computers, all others under users.
                cbReports.Properties.AddItemsGroup(Properties.Resources.ObjectsUsers, _reports.Where(r => !r.Type.ToString().Contains("Computer")).Select(r => (object)new ReportComboBoxItem(r.Type)).ToArray());
                cbReports.Properties.AddItemsGroup(Properties.Resources.ObjectsComputers, _reports.Where(r => r.Type.ToString().Contains("Computer")).Select(r => (object)new ReportComboBoxItem(r.Type)).ToArray());
            }

            cbPresets.Properties.Items.AddRange(_columnsSettings.PresetColumnLists);
            // Custom is added after the presets. It is the entry SetPresetInDropDown shows when no
            // preset matches.
            cbPresets.Properties.Items.Add(Properties.Resources.Custom);
            PresetColumnList defaultPreset = _columnsSettings.GetDefaultPresetColumnList();
            // Without a default preset the column list starts empty, and the presets drop-down
            // shows Custom.
            _selectedColumns = _columnSelectorDialog.SelectedColumns = defaultPreset != null ? _columnsSettings.GetColumnsByIDs(defaultPreset.ColumnIDs) : new List<Column>();
            SetPresetInDropDown(defaultPreset);
            cbSortOrder.Properties.Items.AddRange(new[] { Properties.Resources.SortAscending, Properties.Resources.SortDescending });
            cbSortOrder.EditValue = Properties.Resources.SortAscending;
            // With a null sort text, SetSortControls only rebuilds the column list and selects
            // DefaultSort.
            SetSortControls(_selectedColumns, null);

            cbQuickFilters.Properties.Items.Add(Properties.Resources.QuickFilterNone);
            foreach (QuickFilterType filterType in Enum.GetValues(typeof(QuickFilterType)))
            {
                cbQuickFilters.Properties.Items.Add(new QuickFiltersComboBoxItem(filterType));
            }
            cbQuickFilters.EditValue = Properties.Resources.QuickFilterNone;
            // The handler is called directly, so its effect also applies to the initial "none"
            // selection.
            cbQuickFilters_SelectedIndexChanged(this, EventArgs.Empty);

            rbgExportFormat.Properties.Items.AddRange(new[]
            {
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(FileExportInfo), Properties.Resources.FileExportInfoDesc),
                new DevExpress.XtraEditors.Controls.RadioGroupItem(typeof(DatabaseExportInfo), Properties.Resources.DatabaseExportInfoDesc)
            });
            rbgExportFormat.EditValue = typeof(FileExportInfo);
            // These three options are the only values the exact-equality lookup in
            // SetExportInfoControls can match.
            foreach (FileExportOption option in new[] { FileExportOption.SaveToFile, FileExportOption.Email, FileExportOption.SaveToFile | FileExportOption.Email })
            {
                cbFileExportAction.Properties.Items.Add(new FileActionComboBoxItem(option));
            }
            // Index 0 selects SaveToFile, so a new export writes a file by default.
            cbFileExportAction.SelectedIndex = 0;
            foreach (ExportFormat format in new[] { ExportFormat.CSV, ExportFormat.XLS, ExportFormat.XLSX, ExportFormat.PDF })
            {
                cbFileExportFormat.Properties.Items.Add(new FileFormatComboBoxItem(format));
            }
            // Index 0 is CSV, the first format added.
            cbFileExportFormat.SelectedIndex = 0;
            foreach (FileEncoding encoding in Enum.GetValues(typeof(FileEncoding)))
            {
                cbFileEncoding.Properties.Items.Add(new FileEncodingComboBoxItem(encoding));
            }
            // Index 0 is the first FileEncoding value in enum order.
            cbFileEncoding.SelectedIndex = 0;
            foreach (DBTableAction tableAction in Enum.GetValues(typeof(DBTableAction)))
            {
                cbTableAction.Properties.Items.Add(new TableActionComboBoxItem(tableAction));
            }
            // Index 0 is the first DBTableAction value in enum order.
            cbTableAction.SelectedIndex = 0;

            cbSendActionsEmail.Checked = false;
            // Both handlers are run once so that the action email fields and the action-list
            // controls match the initial empty state.
            cbSendActionsEmail_CheckedChanged(this, EventArgs.Empty);
            lbActions_SelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Builds the schedule the pages describe: its kind from the schedule type, the trigger
        /// chosen with its first (and next) run, the query, and the export, actions or report
        /// part. A new schedule gets its ID on the first call and keeps it.
        /// </summary>
        private Schedule GetScheduleFromControls()
        {
            Schedule schedule;
            // The schedule kind is chosen by comparing the combo text with the resource strings.
            // Any text other than the actions or report text produces an export schedule.
            if ((string)cbScheduleType.EditValue == Properties.Resources.ActionsScheduleTypeDesc)
            {
                ActionSchedule actionSchedule = new ActionSchedule();
                actionSchedule.Actions = GetActionsFromControls();
                actionSchedule.SendReport = cbSendActionsEmail.Checked;
                if (actionSchedule.SendReport)
                {
                    actionSchedule.EmailSubject = txtActionEmailSubject.Text.Trim();
                    actionSchedule.EmailRecipients = txtActionEmailRecipients.Text.Trim();
                }
                schedule = actionSchedule;
            }
            else if ((string)cbScheduleType.EditValue == Properties.Resources.ReportScheduleTypeDesc)
            {
                schedule = new ReportSchedule { ReportInfo = GetReportInfoFromControls() };
            }
            else
            {
                schedule = new ExportSchedule { ExportInfo = GetExportInfoFromControls() };
            }

            // The ID is created on the first call and stored in _currentScheduleID, so repeated
            // calls during one wizard session return schedules with the same ID.
            if (_currentScheduleID == Guid.Empty)
            {
                _currentScheduleID = Guid.NewGuid();
            }
            schedule.ID = _currentScheduleID;
            schedule.Name = txtScheduleName.Text.Trim();
            schedule.Enabled = _currentScheduleEnabled;
            schedule.Query = GetQueryInfoFromControls();

            // Trigger types are tested in turn, and the final else builds a monthly trigger for
            // MonthlyTrigger or any type not listed.
            Type triggerType = (Type)rbgTriggerType.EditValue;
            if (triggerType == typeof(MinuteTrigger))
            {
                int minutes = Convert.ToInt32(seMinutelyDuration.Value);
                // The minute and hourly triggers first run one interval from now. A 30-minute
                // duration set at 10:05 gives a first run at 10:35.
                schedule.Trigger = new MinuteTrigger { MinuteDuration = minutes, FirstRunDate = DateTime.Now.AddMinutes(minutes) };
            }
            else if (triggerType == typeof(HourlyTrigger))
            {
                int hours = Convert.ToInt32(seHourlyDuration.Value);
                schedule.Trigger = new HourlyTrigger { HourDuration = hours, FirstRunDate = DateTime.Now.AddHours(hours) };
            }
            else if (triggerType == typeof(OnceTrigger))
            {
                // The date comes from the date editor and only the time of day from the time
                // editor.
                schedule.Trigger = new OnceTrigger { FirstRunDate = deOnceStartDate.DateTime.Date.Add(teOnceStartTime.Time.TimeOfDay) };
            }
            else if (triggerType == typeof(DailyTrigger))
            {
                // RunTime is the time of day. A start date D with time 08:00 gives a first run at
                // D 08:00, and the trigger repeats every DaysInterval days.
                DailyTrigger dailyTrigger = new DailyTrigger { DaysInterval = Convert.ToInt32(seDailyRecurEvery.Value), RunTime = teDailyStartTime.Time.TimeOfDay };
                dailyTrigger.FirstRunDate = deDailyStartDate.DateTime.Date.Add(dailyTrigger.RunTime);
                schedule.Trigger = dailyTrigger;
            }
            else if (triggerType == typeof(WeeklyTrigger))
            {
                WeeklyTrigger weeklyTrigger = new WeeklyTrigger { RunTime = teWeeklyStartTime.Time.TimeOfDay };
                foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in clsWeeklyDaysOfTheWeek.CheckedItems)
                {
                    weeklyTrigger.DaysOfTheWeek |= (DaysOfTheWeek)item.Value;
                }
                // with no day checked there is no first run (the weekly page asks for a day)
                weeklyTrigger.FirstRunDate = weeklyTrigger.DaysOfTheWeek != 0 ? weeklyTrigger.CalculateFirstRunDate() : DateTime.MaxValue;
                schedule.Trigger = weeklyTrigger;
            }
            else
            {
                MonthlyTrigger monthlyTrigger = new MonthlyTrigger { Day = Convert.ToInt32(seMonthlyDay.Value), RunTime = teMonthlyStartTime.Time.TimeOfDay };
                monthlyTrigger.FirstRunDate = monthlyTrigger.CalculateFirstRunDate();
                schedule.Trigger = monthlyTrigger;
            }
            // The next run starts out equal to the first run.
            schedule.Trigger.NextRunDate = schedule.Trigger.FirstRunDate;

            if (_editedSchedule != null)
            {
                // an edited schedule keeps its run history
                schedule.Trigger.LastRunDate = _editedSchedule.Trigger?.LastRunDate;
                schedule.LastMessage = _editedSchedule.LastMessage;
                schedule.LastError = _editedSchedule.LastError;
            }

            return schedule;
        }

        /// <summary>
        /// Shows a schedule on the pages: its name, trigger, query and the part of its kind. A new
        /// schedule (empty ID) is enabled; an edited one keeps its enabled state.
        /// </summary>
        private void UpdateControlsFromSchedule(Schedule schedule)
        {
            _currentScheduleEnabled = schedule.Enabled || schedule.ID == Guid.Empty;
            // Keeping the loaded schedule lets GetScheduleFromControls copy its last run date,
            // message and error into the rebuilt schedule.
            _editedSchedule = schedule;
            txtScheduleName.Text = schedule.Name;

            if (schedule.Trigger != null)
            {
                // The radio group is selected by the trigger's runtime type, which matches the
                // Type values added in InitFormControls. When Trigger is null, the trigger
                // controls keep whatever values they hold.
                rbgTriggerType.EditValue = schedule.Trigger.GetType();
                if (schedule.Trigger is MinuteTrigger)
                {
                    seMinutelyDuration.Value = ((MinuteTrigger)schedule.Trigger).MinuteDuration;
                }
                else if (schedule.Trigger is HourlyTrigger)
                {
                    seHourlyDuration.Value = ((HourlyTrigger)schedule.Trigger).HourDuration;
                }
                else if (schedule.Trigger is OnceTrigger)
                {
                    deOnceStartDate.DateTime = schedule.Trigger.FirstRunDate.Date;
                    // The time editor receives the full first-run DateTime and shows only its time
                    // part.
                    teOnceStartTime.Time = schedule.Trigger.FirstRunDate;
                }
                else if (schedule.Trigger is DailyTrigger)
                {
                    DailyTrigger dailyTrigger = (DailyTrigger)schedule.Trigger;
                    seDailyRecurEvery.Value = dailyTrigger.DaysInterval;
                    deDailyStartDate.DateTime = dailyTrigger.FirstRunDate.Date;
                    // RunTime is a TimeSpan, so it is added to today to give the time editor a
                    // DateTime; only the time part matters.
                    teDailyStartTime.Time = DateTime.Today.Add(dailyTrigger.RunTime);
                }
                else if (schedule.Trigger is WeeklyTrigger)
                {
                    WeeklyTrigger weeklyTrigger = (WeeklyTrigger)schedule.Trigger;
                    foreach (DevExpress.XtraEditors.Controls.CheckedListBoxItem item in clsWeeklyDaysOfTheWeek.Items)
                    {
                        // A day is checked when its flag bit is set in the trigger's
                        // DaysOfTheWeek, and unchecked otherwise.
                        item.CheckState = Convert.ToBoolean(weeklyTrigger.DaysOfTheWeek & (DaysOfTheWeek)item.Value) ? CheckState.Checked : CheckState.Unchecked;
                    }
                    teWeeklyStartTime.Time = DateTime.Today.Add(weeklyTrigger.RunTime);
                }
                else if (schedule.Trigger is MonthlyTrigger)
                {
                    MonthlyTrigger monthlyTrigger = (MonthlyTrigger)schedule.Trigger;
                    seMonthlyDay.Value = monthlyTrigger.Day;
                    teMonthlyStartTime.Time = DateTime.Today.Add(monthlyTrigger.RunTime);
                }
            }

            // The query is loaded before the schedule type is set, so the column and sort controls
            // are filled whatever kind the schedule is.
            SetQueryInfoControls(schedule.Query);

            if (schedule is ActionSchedule)
            {
                // An action schedule's list items are added to lbActions, and its email settings
                // are shown only when SendReport is set.
                cbScheduleType.EditValue = Properties.Resources.ActionsScheduleTypeDesc;
                SetActionsControls((ActionSchedule)schedule);
            }
            else if (schedule is ReportSchedule)
            {
                cbScheduleType.EditValue = Properties.Resources.ReportScheduleTypeDesc;
                SetReportInfoControls(((ReportSchedule)schedule).ReportInfo);
            }
            else
            {
                cbScheduleType.EditValue = Properties.Resources.ExportScheduleTypeDesc;
                SetExportInfoControls(((ExportSchedule)schedule).ExportInfo);
            }
        }

        #endregion
    }
}
