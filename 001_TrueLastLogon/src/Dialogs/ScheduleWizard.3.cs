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
using TrueLastLogon.Reporting;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Exporting;
using System.Globalization;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Configuration;
using Action = TrueLastLogon.Management.Actions.Action;

namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : XtraForm
    {
        private void SetQueryInfoControls(QueryInfo query)
        {
            if (query == null)
                return;

            cbDomains.EditValue = query.DomainName;
            if (query.DCs != null && query.DCs.Length > 0)
            {
                Properties.Settings.Default.SelectedDCs.Clear();
                foreach (string dc in query.DCs)
                {
                    Properties.Settings.Default.SelectedDCs.Add(dc);
                }
            }
            cbOUs.EditValue = string.Join(Properties.Settings.Default.OUsSplitCharacter.ToString(CultureInfo.InvariantCulture), query.OUs);
            if (!string.IsNullOrEmpty(query.Username))
            {
                txtUsername.Text = query.Username;
                txtPassword.Text = query.Password;
            }
            cbObjectsUsers.Checked = Convert.ToBoolean(query.ObjectClasses & ObjectClass.User);
            cbObjectsComputers.Checked = Convert.ToBoolean(query.ObjectClasses & ObjectClass.Computer);

            if (query.Report != null)
            {
                foreach (object reportItem in cbReports.Properties.Items.Cast<object>()
                                                                  .Select(item => new { item, rcbi = item as ReportComboBoxItem })
                                                                  .Where(c => c.rcbi != null && c.rcbi.ReportType == query.Report.Type)
                                                                  .Select(c => c.item))
                {
                    cbReports.EditValue = reportItem;
                    break;
                }
            }

            _selectedColumns = _columnSelectorDialog.SelectedColumns = _columnsSettings.GetColumnsByIDs(query.ColumnsIDs);
            PresetColumnList preset = _columnsSettings.FindPresetByColumns(_selectedColumns);
            SetPresetInDropDown(preset);

            SetSortControls(_selectedColumns, query.DataSort);
            txtFilter.Text = query.DataFilter;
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
                                case QuickFilterType.ComputersWithLastLogonBefore:
                                case QuickFilterType.ComputersWithPasswordOlderThan:
                                case QuickFilterType.ComputersWithoutPasswordAged:
                                case QuickFilterType.UsersWithLastLogonBefore:
                                case QuickFilterType.UsersWithPasswordOlderThan:
                                    if (query.QuickFilterParameters != null && query.QuickFilterParameters.Length > 0 && query.QuickFilterParameters[0] is int)
                                    {
                                        spinQuickFilterDays.Value = (int)query.QuickFilterParameters[0];
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        }
                    }
                }
            }
        }

        private QueryInfo GetQueryInfoFromControls()
        {
            QueryInfo queryInfo = new QueryInfo();

            queryInfo.DomainName = cbDomains.EditValue.ToString();
            if (Properties.Settings.Default.SelectedDCs != null && Properties.Settings.Default.SelectedDCs.Count != 0)
            {
                queryInfo.DCs = Properties.Settings.Default.SelectedDCs.ToArray();
            }
            queryInfo.OUs = cbOUs.EditValue.ToString().Split(Properties.Settings.Default.OUsSplitCharacter);
            if (txtUsername.Text.Trim() != string.Empty)
            {
                queryInfo.Username = txtUsername.Text.Trim();
                if (txtPassword.Text.Trim() != string.Empty)
                {
                    queryInfo.Password = txtPassword.Text;
                }
            }
            if (cbObjectsUsers.Checked)
            {
                queryInfo.ObjectClasses |= ObjectClass.User;
            }
            if (cbObjectsComputers.Checked)
            {
                queryInfo.ObjectClasses |= ObjectClass.Computer;
            }

            if (cbReports.SelectedItem is ReportComboBoxItem)
            {
                string enumName = ((ReportComboBoxItem)cbReports.SelectedItem).ReportType.ToString();
                if (Enum.IsDefined(typeof(ReportType), enumName))
                {
                    ReportType reportType = (ReportType)Enum.Parse(typeof(ReportType), enumName, true);

                    queryInfo.Report = _reports.FirstOrDefault(rpt => rpt.Type.Equals(reportType));
                }
            }

            queryInfo.ColumnsIDs = ColumnsSettings.GetColumnsIDs(_selectedColumns);
            if (cbSortColumn.EditValue is Column)
            {
                Column sortColumn = (Column)cbSortColumn.EditValue;
                string sortOrder = (string)cbSortOrder.EditValue == Properties.Resources.SortAscending ? "ASC" : "DESC";
                queryInfo.DataSort = string.Format("[{0}] {1}", sortColumn.ID, sortOrder);
            }
            if (txtFilter.Text.Trim() != string.Empty)
            {
                queryInfo.DataFilter = txtFilter.Text.Trim();
            }
            if (cbQuickFilters.SelectedItem is QuickFiltersComboBoxItem)
            {
                QuickFiltersComboBoxItem item = (QuickFiltersComboBoxItem)cbQuickFilters.SelectedItem;
                queryInfo.QuickFilter = item.FilterType;
                switch (queryInfo.QuickFilter)
                {
                    case QuickFilterType.ComputersWithLastLogonBefore:
                    case QuickFilterType.ComputersWithPasswordOlderThan:
                    case QuickFilterType.ComputersWithoutPasswordAged:
                    case QuickFilterType.UsersWithLastLogonBefore:
                    case QuickFilterType.UsersWithPasswordOlderThan:
                        queryInfo.QuickFilterParameters = new object[] { Convert.ToInt32(spinQuickFilterDays.Value) };
                        break;
                    default:
                        break;
                }
            }

            return queryInfo;
        }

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
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveFile))
                {
                    txtFile.Text = fileExportInfo.FilePath;
                    cbAppendTimestamp.Checked = fileExportInfo.AppendTimestamp;
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SendEmail))
                {
                    txtExportEmailRecipients.Text = fileExportInfo.EmailRecipients;
                    txtExportEmailSubject.Text = fileExportInfo.EmailSubject;
                }
            }
            else if (exportInfo is DatabaseExportInfo)
            {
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

        private ExportInfo GetExportInfoFromControls()
        {
            ExportInfo exportInfo;

            if ((Type)rbgExportFormat.EditValue == typeof(FileExportInfo))
            {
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
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveFile))
                {
                    fileExportInfo.FilePath = txtFile.Text.Trim();
                    fileExportInfo.AppendTimestamp = cbAppendTimestamp.Checked;
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SendEmail))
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
                databaseExportInfo.TableAction = ((TableActionComboBoxItem)cbTableAction.SelectedItem).Action;
            }

            return exportInfo;
        }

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
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveFile))
                {
                    txtFile.Text = fileExportInfo.FilePath;
                    cbAppendTimestamp.Checked = fileExportInfo.AppendTimestamp;
                }
                if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SendEmail))
                {
                    txtExportEmailRecipients.Text = fileExportInfo.EmailRecipients;
                    txtExportEmailSubject.Text = fileExportInfo.EmailSubject;
                }
            }
        }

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
            if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SaveFile))
            {
                fileExportInfo.FilePath = txtFile.Text.Trim();
                fileExportInfo.AppendTimestamp = cbAppendTimestamp.Checked;
            }
            if (Convert.ToBoolean(fileExportInfo.ExportOptions & FileExportOption.SendEmail))
            {
                fileExportInfo.EmailSubject = txtExportEmailSubject.Text.Trim();
                fileExportInfo.EmailRecipients = txtExportEmailRecipients.Text.Trim();
            }

            return exportInfo;
        }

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

        private List<Action> GetActionsFromControls()
        {
            return lbActions.Items.Cast<ActionListBoxItem>().Select(item => item.Action).ToList();
        }

        private void SetPresetInDropDown(PresetColumnList preset)
        {
            cbPresets.EditValueChanged -= new EventHandler(cbPresets_EditValueChanged);

            if (preset != null)
            {
                cbPresets.EditValue = preset;
            }
            else
            {
                cbPresets.EditValue = Properties.Resources.Custom;
            }

            cbPresets.EditValueChanged += new EventHandler(cbPresets_EditValueChanged);
        }

        private void SetSortControls(System.Collections.ICollection columns, string sortString)
        {
           object selectedItem = cbSortColumn.EditValue;
           cbSortColumn.Properties.Items.Clear();
           cbSortColumn.Properties.Items.AddRange(columns);
           cbSortColumn.Properties.Items.Insert(0, Properties.Resources.DefaultSort);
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
              Match m = Regex.Match(sortString, @"\[?\s*(?<SortColumn>[^\]\s]+)\s*\]?\s*(?<SortOrder>ASC|DESC)?");
              if (m.Success)
              {
                 string sortColumnID = m.Groups["SortColumn"].Value;
                 string sortOrder = m.Groups["SortOrder"].Value;
                 Column sortColumn = _columnsSettings.GetColumnByID(sortColumnID);
                 if (sortColumn != null)
                 {
                    if (cbSortColumn.Properties.Items.Contains(sortColumn))
                    {
                       cbSortColumn.EditValue = sortColumn;
                    }
                    cbSortOrder.SelectedItem = sortOrder.Trim().ToUpper() == "DESC" ? Properties.Resources.SortDescending : Properties.Resources.SortAscending;
                 }
              }
           }
        }
    }
}
