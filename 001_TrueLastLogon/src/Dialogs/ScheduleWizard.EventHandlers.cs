/*
 * Event handlers for a schedule-creation wizard form: they keep its editors in step with each
 * other, open helper dialogs, and run slow work on background workers. Quick-filter, export-action
 * and export-format choices switch related controls on and off, rewrite the save dialog's filter
 * and adjust the chosen file name. An ordered list of account actions is built with the add,
 * remove, up and down buttons. Test emails and a test run of the whole schedule each pass their
 * inputs to a BackgroundWorker as an object array. Each start handler disables its button, and the
 * matching completion handler shows the outcome and enables the button again.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Mail;
using TrueLastLogon.Management;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Properties;
using TrueLastLogon.Reporting;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Tracing;

namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : DevExpress.XtraEditors.XtraForm
    {
        #region Event Handlers

        /// <summary>
        /// Opens the filter editor in unbound mode over the wizard's selected columns, seeded with
        /// the current filter text.
        /// </summary>
        private void txtFilter_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridFilterEditorDialog filterEditorDialog = new GridFilterEditorDialog
            {
                Mode = GridFilterEditorDialog.GridFilterEditorMode.Unbound,
                UnboundColumns = _selectedColumns,
                FilterString = txtFilter.Text,
                ColumnsSettings = _columnsSettings
            };

            // The text box changes only when the editor is confirmed; on cancel the old filter
            // string stays.
            if (filterEditorDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtFilter.Text = filterEditorDialog.FilterString;
            }
        }

        /// <summary>
        /// Enables the days spinner only for quick filters that take a day count, such as "not
        /// logged on in X days".
        /// </summary>
        private void cbQuickFilters_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cbItem = cbQuickFilters.EditValue as QuickFiltersComboBoxItem;

            if (cbItem != null)
            {
                // A filter type not listed in either group leaves the spinner in whatever state it
                // had.
                switch (cbItem.FilterType)
                {
                    case QuickFilterType.NotLoggedOnInXDays:
                    case QuickFilterType.LoggedOnInXDays:
                    case QuickFilterType.PasswordExpiresInLessThanXDays:
                    case QuickFilterType.PasswordExpiresInMoreThanXDays:
                    case QuickFilterType.AccountExpiresInTheNextXDays:
                        spinQuickFilterDays.Enabled = true;
                        break;
                    case QuickFilterType.NeverLoggedOn:
                    case QuickFilterType.AccountExpired:
                    case QuickFilterType.LockedAccount:
                    case QuickFilterType.UnlockedAccount:
                    case QuickFilterType.DisabledAccount:
                    case QuickFilterType.EnabledAccount:
                    case QuickFilterType.NonExpiringPassword:
                        spinQuickFilterDays.Enabled = false;
                        break;
                }
            }
            else
            {
                // No quick filter selected, so no day count applies.
                spinQuickFilterDays.Enabled = false;
            }
        }

        /// <summary>
        /// Shows the save-to-file and email groups according to the flag bits of the chosen export
        /// action.
        /// </summary>
        private void cbFileExportAction_EditValueChanged(object sender, EventArgs e)
        {
            FileActionComboBoxItem item = (FileActionComboBoxItem)cbFileExportAction.EditValue;

            // The masked enum is non-zero only when its flag is set; Convert.ToBoolean turns that
            // into true, so an option with both flags enables both groups.
            gcSave.Enabled = Convert.ToBoolean(item.Option & FileExportOption.SaveToFile);
            gcEmail.Enabled = Convert.ToBoolean(item.Option & FileExportOption.Email);

            // Fills in a default subject only when the field is empty and email is in use, so a
            // typed subject is never overwritten.
            if (string.IsNullOrEmpty(txtExportEmailSubject.Text) && gcEmail.Enabled)
            {
                txtExportEmailSubject.Text = string.Format(Resources.SampleEmailSubject, txtScheduleName.Text);
            }
        }

        /// <summary>
        /// Keeps the save dialog and the chosen file name in line with the selected export format.
        /// </summary>
        private void cbFileExportFormat_EditValueChanged(object sender, EventArgs e)
        {
            FileFormatComboBoxItem item = (FileFormatComboBoxItem)cbFileExportFormat.EditValue;

            // Only CSV exports use the text encoding option, so its label and combo are hidden for
            // other formats.
            lblEncoding.Visible = cbFileEncoding.Visible = item.Format == ExportFormat.CSV;

            string defaultExt;
            string format;

            switch (item.Format)
            {
                case ExportFormat.CSV:
                    defaultExt = "csv";
                    format = Resources.CsvFiles;
                    break;
                case ExportFormat.XLS:
                    defaultExt = "xls";
                    format = Resources.XlsFiles;
                    break;
                case ExportFormat.XLSX:
                    defaultExt = "xlsx";
                    format = Resources.XlsxFiles;
                    break;
                case ExportFormat.PDF:
                    defaultExt = "pdf";
                    format = Resources.PdfFiles;
                    break;
                // Any format outside these four stops the handler here, before the save dialog is
                // touched.
                default:
                    throw new NotSupportedException(string.Format("Export format '{0}' is not supported", item.Format));
            }

            saveFileDialog.DefaultExt = defaultExt;
            // For CSV with a resource text of "CSV files" and "All files", this gives "CSV files
            // (*.csv)|*.csv|All files (*.*)|*.*".
            saveFileDialog.Filter = string.Format("{1} (*.{0})|*.{0}|{2} (*.*)|*.*", defaultExt, format, Resources.AllFiles);

            // A blank path is left alone, because there is nothing to rename.
            if (txtFile.Text.Trim() != string.Empty)
            {
                try
                {
                    // Swaps the extension and keeps dialog and text box in step, e.g.
                    // "C:\out\report.xls" with csv becomes "C:\out\report.csv".
                    txtFile.Text = saveFileDialog.FileName = Path.ChangeExtension(txtFile.Text.Trim(), defaultExt);
                }
                catch (Exception ex)
                {
                    // Path.ChangeExtension throws on a path with invalid characters; the error is
                    // only logged and the text box keeps its old value.
                    Logger.Write(ex);
                }
            }
        }

        /// <summary>
        /// Proposes "&lt;schedule name&gt;_Log" as the file name the first time the dialog opens,
        /// then keeps the last chosen name.
        /// </summary>
        private void txtFile_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (string.IsNullOrEmpty(saveFileDialog.FileName))
            {
                saveFileDialog.FileName = string.Format("{0}_Log", txtScheduleName.Text);
            }

            // The dialog's filter and default extension were set by the export-format handler.
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                txtFile.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Sends a test message to the export recipients without blocking the UI thread.
        /// </summary>
        private void btnExportSendTestEmail_Click(object sender, EventArgs e)
        {
            // Either validator failing returns before the button is disabled, so the user can
            // correct the fields and retry.
            if (!ValidateEmail(txtExportEmailRecipients)) return;
            if (!ValidateEmailSubject(txtExportEmailSubject)) return;

            // Disabled until the completion handler runs, which blocks a second RunWorkerAsync
            // call while the worker is busy.
            btnExportSendTestEmail.Enabled = false;

            // Order matters: SendTestEmail reads the array as settings, recipients, subject.
            bgwExportSendTestEmail.RunWorkerAsync(
                new object[]
                    {
                        _schedulerSettings.EmailSettings,
                        txtExportEmailRecipients.Text.Trim(),
                        txtExportEmailSubject.Text.Trim()
                    });
        }

        /// <summary>
        /// Runs on a worker thread; any exception reaches the completion handler through e.Error.
        /// </summary>
        private void bgwExportSendTestEmail_DoWork(object sender, DoWorkEventArgs e)
        {
            SendTestEmail((object[]) e.Argument);
        }

        /// <summary>
        /// Runs back on the UI thread, so it can show message boxes and re-enable the button.
        /// </summary>
        private void bgwExportSendTestEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                StringBuilder error = new StringBuilder();
                error.AppendLine(e.Error.Message);
                // Adds the inner exception's message as a second line, since the outer message
                // alone may not show the root cause.
                if (e.Error.InnerException != null) error.AppendLine(e.Error.InnerException.Message);

                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    error.ToString().Trim(),
                    Resources.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    Resources.TestEmailConfirmation,
                    Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // Re-enabled whether sending failed or succeeded.
            btnExportSendTestEmail.Enabled = true;
        }

        /// <summary>
        /// Edits the database export target in a separate dialog, seeding it with the current
        /// connection string, table name and table action.
        /// </summary>
        private void txtConnectionString_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DBExportOptionsDialog dlg = new DBExportOptionsDialog();

            // With no connection string yet, the dialog keeps its own default.
            if (txtConnectionString.EditValue != null) dlg.ConnectionString = txtConnectionString.EditValue.ToString();
            dlg.TableName = txtTableName.Text;
            dlg.TableAction = ((TableActionComboBoxItem)cbTableAction.SelectedItem).Action;
            // Remembering the password is turned off for connection strings entered in this
            // wizard.
            dlg.AllowRememberPassword = false;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                txtConnectionString.Text = dlg.ConnectionString;
                txtTableName.Text = dlg.TableName;
                
                // Selects the combo item whose action matches the dialog's result; if none
                // matches, the current selection is kept.
                foreach (TableActionComboBoxItem item in cbTableAction.Properties.Items)
                {
                    if (item.Action == dlg.TableAction)
                    {
                        cbTableAction.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only the displayed text is masked by the helper; the editor's value keeps the full
        /// connection string.
        /// </summary>
        private void txtConnectionString_Properties_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                e.DisplayText = Utilities.HideConnectionStringPassword(e.Value.ToString());
            }
        }

        /// <summary>
        /// Asks for an action type, collects any extra detail that type needs, and appends the new
        /// action to the end of the list.
        /// </summary>
        private void btnAddAction_Click(object sender, EventArgs e)
        {
            ActionTypeSelectorDialog dlg = new ActionTypeSelectorDialog();

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                TrueLastLogon.Management.Actions.Action action;

                // Enable, disable, delete and remove-from-all-groups need no further input; move,
                // group and expiry actions open a second dialog.
                if (dlg.ActionType == typeof(EnableAction))
                {
                    action = new EnableAction();
                }
                else if (dlg.ActionType == typeof(DisableAction))
                {
                    action = new DisableAction();
                }
                else if (dlg.ActionType == typeof(DeleteAction))
                {
                    action = new DeleteAction();
                }
                else if (dlg.ActionType == typeof(MoveAction))
                {
                    // The target dialogs receive the domain chosen in the wizard, so OUs and
                    // groups are looked up in that domain.
                    MoveAction moveAction = new MoveAction();
                    MoveObjectsDialog moveObjectDialog = new MoveObjectsDialog
                    {
                        DomainName = cbDomains.EditValue.ToString().Trim()
                    };

                    // Explicit credentials are passed only when a non-blank username is entered;
                    // the password is passed untrimmed.
                    if (txtUsername.Text != null && txtUsername.Text.Trim() != string.Empty)
                    {
                        moveObjectDialog.Username = txtUsername.Text.Trim();
                        moveObjectDialog.Password = txtPassword.Text;
                    }

                    if (moveObjectDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        moveAction.DestinationOU = moveObjectDialog.DestinationOU;
                    }
                    else
                    {
                        // Cancelling the detail dialog returns here, so no action is added to the
                        // list.
                        return;
                    }

                    action = moveAction;
                }
                else if (dlg.ActionType == typeof(AddToGroupAction))
                {
                    // Same flow as the move action, but the dialog supplies the distinguished name
                    // of the group to join.
                    AddToGroupAction addAction = new AddToGroupAction();
                    AddToGroupDialog addToGroupDialog = new AddToGroupDialog
                    {
                        DomainName = cbDomains.EditValue.ToString().Trim()
                    };

                    if (txtUsername.Text != null && txtUsername.Text.Trim() != string.Empty)
                    {
                        addToGroupDialog.Username = txtUsername.Text.Trim();
                        addToGroupDialog.Password = txtPassword.Text;
                    }

                    if (addToGroupDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        addAction.GroupDN = addToGroupDialog.GroupDN;
                    }
                    else
                    {
                        return;
                    }

                    action = addAction;
                }
                else if (dlg.ActionType == typeof(RemoveFromGroupAction))
                {
                    // Same flow again; the chosen group's distinguished name is the one the
                    // account is removed from.
                    RemoveFromGroupAction removeAction = new RemoveFromGroupAction();
                    RemoveFromGroupDialog removeFromGroupDialog = new RemoveFromGroupDialog
                    {
                        DomainName = cbDomains.EditValue.ToString().Trim()
                    };

                    if (txtUsername.Text != null && txtUsername.Text.Trim() != string.Empty)
                    {
                        removeFromGroupDialog.Username = txtUsername.Text.Trim();
                        removeFromGroupDialog.Password = txtPassword.Text;
                    }

                    if (removeFromGroupDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        removeAction.GroupDN = removeFromGroupDialog.GroupDN;
                    }
                    else
                    {
                        return;
                    }

                    action = removeAction;
                }
                else if (dlg.ActionType == typeof(RemoveFromAllGroupsAction))
                {
                    action = new RemoveFromAllGroupsAction();
                }
                else if (dlg.ActionType == typeof(SetExpiryDateAction))
                {
                    // Needs no domain or credentials, only the date picked in the selector dialog.
                    SetExpiryDateAction setExpiryDateAction = new SetExpiryDateAction();
                    ExpiryDateSelectorDialog expiryDateSelectorDialog = new ExpiryDateSelectorDialog();

                    if (expiryDateSelectorDialog.ShowDialog(this) == DialogResult.OK)
                    {
                        setExpiryDateAction.ExpiryDate = expiryDateSelectorDialog.SelectedDate;
                    }
                    else
                    {
                        return;
                    }

                    action = setExpiryDateAction;
                }
                else
                {
                    // Reached only if the selector returns a type not handled above; the exception
                    // leaves the list unchanged.
                    throw new Exception(string.Format("Action of type '{0}' is not supported", dlg.ActionType));
                }

                // Wraps the action so the list box can hold and display it; list order is the
                // order the actions are saved in.
                ActionListBoxItem item = new ActionListBoxItem();
                item.Action = action;

                lbActions.Items.Add(item);
            }
        }

        /// <summary>
        /// Move and remove buttons work on the selected item, so they are usable only while
        /// something is selected.
        /// </summary>
        private void lbActions_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnUp.Enabled = btnDown.Enabled = btnRemoveAction.Enabled = lbActions.SelectedItem != null;
        }

        /// <summary>
        /// Removing the selection clears it, so the selection-changed handler normally turns these
        /// buttons off again.
        /// </summary>
        private void btnRemoveAction_Click(object sender, EventArgs e)
        {
            lbActions.Items.Remove(lbActions.SelectedItem);
        }

        /// <summary>
        /// Moves the selected action one place earlier by removing it and inserting it again.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // The first item cannot move up; index 0 fails this test.
            if (lbActions.SelectedIndex > 0)
            {
                object selectedItem = lbActions.SelectedItem;
                int selectedIndex = lbActions.SelectedIndex;

                // For index 2: remove at 2, insert at 1, then select index 1 so the same item
                // stays highlighted.
                lbActions.Items.RemoveAt(selectedIndex);
                lbActions.Items.Insert(selectedIndex - 1, selectedItem);
                lbActions.SelectedIndex = selectedIndex - 1;
            }
        }

        /// <summary>
        /// Mirror of the up button: moves the selected action one place later.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // The last item, at index Count - 1, cannot move down.
            if (lbActions.SelectedIndex != (lbActions.Items.Count - 1))
            {
                object selectedItem = lbActions.SelectedItem;
                int selectedIndex = lbActions.SelectedIndex;

                lbActions.Items.RemoveAt(selectedIndex);
                lbActions.Items.Insert(selectedIndex + 1, selectedItem);
                lbActions.SelectedIndex = selectedIndex + 1;
            }
        }

        /// <summary>
        /// The report recipients, subject, test button and their labels are usable only while the
        /// report checkbox is ticked.
        /// </summary>
        private void cbSendActionsEmail_CheckedChanged(object sender, EventArgs e)
        {
            txtActionEmailRecipients.Enabled =
                btnActionSendTestEmail.Enabled =
                txtActionEmailSubject.Enabled =
                lblActionEmailHint.Enabled =
                lblActionEmails.Enabled =
                lblActionEmailSubject.Enabled =
                cbSendActionsEmail.Checked;

            // Proposes a subject from the schedule name only when the box is ticked and the
            // subject is still empty.
            if (cbSendActionsEmail.Checked && string.IsNullOrEmpty(txtActionEmailSubject.Text))
            {
                txtActionEmailSubject.Text = string.Format(Resources.SampleEmailSubject, txtScheduleName.Text);
            }
        }

        /// <summary>
        /// Same flow as the export test email, but with the action report's recipients and subject.
        /// </summary>
        private void btnActionSendTestEmail_Click(object sender, EventArgs e)
        {
            if (!ValidateEmail(txtActionEmailRecipients)) return;
            if (!ValidateEmailSubject(txtActionEmailSubject)) return;

            btnActionSendTestEmail.Enabled = false;

            // The array order matches what SendTestEmail reads: settings, recipients, subject.
            bgwActionSendTestEmail.RunWorkerAsync(
                new object[]
                    {
                        _schedulerSettings.EmailSettings,
                        txtActionEmailRecipients.Text.Trim(),
                        txtActionEmailSubject.Text.Trim()
                    });
        }

        /// <summary>
        /// Runs on the worker thread; exceptions come back through e.Error.
        /// </summary>
        private void bgwActionSendTestEmail_DoWork(object sender, DoWorkEventArgs e)
        {
            SendTestEmail((object[])e.Argument);
        }

        /// <summary>
        /// On the UI thread: reports success or the error messages, then re-enables the test
        /// button.
        /// </summary>
        private void bgwActionSendTestEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                StringBuilder error = new StringBuilder();
                error.AppendLine(e.Error.Message);
                if (e.Error.InnerException != null) error.AppendLine(e.Error.InnerException.Message);

                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    error.ToString().Trim(),
                    Resources.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    Resources.TestEmailConfirmation,
                    Resources.Information,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            btnActionSendTestEmail.Enabled = true;
        }
        
        /// <summary>
        /// Builds a Schedule from the current control values and runs it once in the background to
        /// test it.
        /// </summary>
        private void btnTestSchedule_Click(object sender, EventArgs e)
        {
            btnTestSchedule.Enabled = false;

            // Read on the UI thread, because the worker must not touch the wizard's controls.
            Schedule schedule = GetScheduleFromControls();          

            // DoWork casts these back by position: schedule, columns settings, email settings.
            bgWorkerTestSchedule.RunWorkerAsync(new object[] 
            { 
                schedule, 
                _columnsSettings,
                _schedulerSettings.EmailSettings
            });
        }

        /// <summary>
        /// Runs the schedule with the same helpers a real run would use, chosen by the schedule's
        /// concrete type.
        /// </summary>
        private void bgWorkerTestSchedule_DoWork(object sender, DoWorkEventArgs e)
        {
            object[] arguments = (object[])e.Argument;

            Schedule schedule = (Schedule)arguments[0];
            ColumnsSettings columnsSettings = (ColumnsSettings)arguments[1];
            EmailSettings emailSettings = (EmailSettings)arguments[2];

            // Supplies the schedule name for the schedule-name placeholder in the email templates.
            NameValueCollection tokens = new NameValueCollection();
            tokens.Add(EmailBodyGenerator.PlaceholderScheduleName, schedule.Name);

            // Export schedules leave e.Result unset, so the completion handler shows the generic
            // success message.
            if (schedule is ExportSchedule)
            {
                ExportSchedule exportSchedule = (ExportSchedule)schedule;

                Exporter.Export(
                    exportSchedule.Query,
                    exportSchedule.ExportInfo,
                    columnsSettings,
                    emailSettings,
                    Settings.Default.ExportEmailTemplatePath,
                    tokens);
            }
            else if (schedule is ActionSchedule)
            {
                ActionSchedule actionSchedule = (ActionSchedule)schedule;
                // The action report uses the schedule's own subject and recipients, which are
                // written onto the email settings object passed in.
                emailSettings.EmailSubject = actionSchedule.EmailSubject;
                emailSettings.EmailRecipients = actionSchedule.EmailRecipients;

                int totalObjectsNumber;
                int performedActionsNumber;
                int failedActionsNumber;
                List<string> succeededObjects;
                List<string> failedObjects;

                // Runs every action on each object the query returns and gives back counts and
                // object name lists through out parameters.
                ActionsExecuter.ExecuteActions(
                    actionSchedule.Query,
                    actionSchedule.Actions,
                    columnsSettings,
                    actionSchedule.SendReport,
                    Settings.Default.ActionsEmailTemplatePath,
                    emailSettings,
                    tokens,
                    out totalObjectsNumber,
                    out performedActionsNumber,
                    out succeededObjects,
                    out failedActionsNumber,
                    out failedObjects);

                // Packs the counts in the fixed order the completion handler reads: total,
                // performed, failed, failed object names.
                e.Result = new object[]
                {
                    totalObjectsNumber,
                    performedActionsNumber,
                    failedActionsNumber,
                    failedObjects
                };
            }
            else if (schedule is ReportSchedule)
            {
                // Report schedules go through the reporter, which is handed this worker and its
                // event arguments.
                ReportSchedule reportSchedule = (ReportSchedule)schedule;

                Reporter.Export(
                    reportSchedule.Query,
                    reportSchedule.ReportInfo,
                    _schedulerSettings.EmailSettings,
                    Settings.Default.ExportEmailTemplatePath,
                    tokens,
                    bgWorkerTestSchedule,
                    e);
            }
        }

        /// <summary>
        /// Shows the test run's result and always re-enables the test button.
        /// </summary>
        private void bgWorkerTestSchedule_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                // Errors are logged as well as shown, unlike the test-email handlers, which only
                // show them.
                Logger.Write(e.Error);
                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    e.Error.Message,
                    Resources.Error,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else
            {
                // Default text, used when the run set no result.
                string summary = Resources.SuccessfulScheduleRun;
                // A result array means the action branch ran and the summary should report its
                // counts.
                if (e.Result != null)
                {
                    object[] result = (object[])e.Result;

                    int totalObjectsNumber = (int)result[0];
                    int performedActionsNumber = (int)result[1];
                    int failedActionsNumber = (int)result[2];
                    List<string> failedObjects = (List<string>)result[3];

                    // Zero objects from the query gets its own message rather than a "0 actions
                    // performed" one.
                    if (totalObjectsNumber > 0)
                    {
                        // With no failures only the performed count is shown; otherwise failed
                        // objects are joined, e.g. "jdoe, asmith".
                        if (failedActionsNumber == 0)
                        {
                            summary = string.Format(
                                Resources.ScheduleTestActionsSuccess,
                                performedActionsNumber);
                        }
                        else
                        {
                            summary = string.Format(
                                Resources.ScheduleTestActionsObjectsFailed,
                                performedActionsNumber,
                                failedActionsNumber,
                                string.Join(", ", failedObjects.ToArray()));
                        }
                    }
                    else
                    {
                        summary = Resources.ScheduleTestActionsNoObjects;
                    }
                }

                DevExpress.XtraEditors.XtraMessageBox.Show(
                    this,
                    summary,
                    Resources.Confirmation,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // Re-enabled after either outcome, so the schedule can be tested again.
            btnTestSchedule.Enabled = true;
        }

        #endregion
    }
}
