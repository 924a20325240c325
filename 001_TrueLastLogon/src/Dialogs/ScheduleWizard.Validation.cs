/*
 * Validates each step of the schedule wizard before it moves on, and provides helpers for e-mail
 * checks, test e-mails and action captions. ValidatePage clears all error marks and then runs only
 * the checks for the page passed in. It marks bad fields through errorProvider, or shows a message
 * box for list-level problems, and returns whether the page passed. ValidateEmail is shared by the
 * file-export and actions pages. GetActionDescription turns an action object into its caption
 * text, and SendTestEmail unpacks a positional argument list and hands the settings to
 * Emailer.SendEmail.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using TrueLastLogon.Configuration;
using TrueLastLogon.Exporting;
using TrueLastLogon.Mail;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Properties;
using TrueLastLogon.Scheduling;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraTreeList;
using TrueLastLogon.Controls.CustomControl;
using DevExpress.Data.Filtering;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;

namespace TrueLastLogon.Dialogs
{
    public partial class ScheduleWizard : DevExpress.XtraEditors.XtraForm
    {
        private bool ValidatePage(DevExpress.XtraWizard.BaseWizardPage wizardPage)
        {
            // Clearing first means marks from an earlier visit or another page never linger; only
            // the failures found in this call stay shown.
            errorProvider.ClearErrors();
            // The flag only ever moves from true to false, so every check on a page still runs and
            // all bad fields are marked at once. A page that matches no branch below returns true.
            bool valid = true;

            if (wizardPage == wpScheduleName)
            {
                if (txtScheduleName.Text.Trim() == string.Empty)
                {
                    errorProvider.SetError(txtScheduleName, Resources.ErrorNoScheduleName);
                    valid = false;
                }
                else if (_schedulerSettings.Schedules.Count(x => string.Equals(x.Name.Trim(), txtScheduleName.Text.Trim(),
                    StringComparison.CurrentCultureIgnoreCase) && x.ID != _currentScheduleID) > 0)
                {
                    // A clash is a schedule whose trimmed name matches case-insensitively in the
                    // current culture and whose ID differs from _currentScheduleID. Re-saving a
                    // schedule under its own name therefore passes, while " Nightly" and "nightly"
                    // on two schedules clash.
                    errorProvider.SetError(txtScheduleName, Resources.ErrorScheduleNameExists);
                    valid = false;
                }
            }
            else if (wizardPage == wpOnceTrigger)
            {
                // The date alone is compared with today first, so a past day is blamed on the date
                // field. Only for today or later must date plus time of day be strictly after now;
                // today at 09:00 checked at 10:30 fails and is marked on the time field.
                if (deOnceStartDate.DateTime.Date < DateTime.Now.Date)
                {
                    errorProvider.SetError(deOnceStartDate, Resources.ErrorDateMustBeInFuture);
                    valid = false;
                }
                else if ((deOnceStartDate.DateTime.Date.Add(teOnceStartTime.Time.TimeOfDay) <= DateTime.Now))
                {
                    errorProvider.SetError(teOnceStartTime, Resources.ErrorTimeMustBeInFuture);
                    valid = false;
                }
            }
            else if (wizardPage == wpWeeklyTrigger)
            {
                // An empty day set is reported in a message box rather than as a mark on the
                // control.
                if (clsWeeklyDaysOfTheWeek.CheckedItems.Count == 0)
                {
                    XtraMessageBox.Show(this, Resources.ErrorNoDaysSelected, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    valid = false;
                }
            }
            else if (wizardPage == wpQueryInfo)
            {
                // The three query checks are separate ifs, so a page missing domain, OU and object
                // class gets all three marks together.
                if (cbDomains.EditValue == null || cbDomains.EditValue.ToString().Trim() == string.Empty)
                {
                    errorProvider.SetError(cbDomains, Resources.ErrorNoDomainName);
                    valid = false;
                }

                if (cbOUs.EditValue == null || cbOUs.EditValue.ToString().Trim() == string.Empty)
                {
                    errorProvider.SetError(cbOUs, Resources.ErrorNoOU);
                    valid = false;
                }

                if (!cbObjectsUsers.Checked && !cbObjectsComputers.Checked)
                {
                    errorProvider.SetError(cbObjectsUsers, Resources.ErrorNoObjectClass);
                    valid = false;
                }

                // Credentials and a report are demanded only when the chosen schedule type's text
                // equals the report type caption. A whitespace-only password counts as empty.
                if ((string)cbScheduleType.EditValue == Resources.ReportScheduleTypeDesc)
                {
                    if (txtUsername.EditValue == null || txtUsername.EditValue.ToString().Trim() == string.Empty)
                    {
                        errorProvider.SetError(txtUsername, Resources.ErrorNoUsername);
                        valid = false;
                    }

                    if (txtPassword.EditValue == null || txtPassword.EditValue.ToString().Trim() == string.Empty)
                    {
                        errorProvider.SetError(txtPassword, Resources.ErrorNoPassword);
                        valid = false;
                    }

                    if (cbReports.EditValue == null || cbReports.EditValue.ToString().Trim() == string.Empty)
                    {
                        errorProvider.SetError(cbReports, Resources.ErrorNoReport);
                        valid = false;
                    }
                }
            }
            else if (wizardPage == wpFileExportOptions)
            {
                // The combo value is a flags item, and each option is tested by masking its bit;
                // Convert.ToBoolean turns a nonzero result into true. An item carrying both
                // SaveToFile and Email needs a file name as well as the e-mail fields.
                var selectedItem = (FileActionComboBoxItem)cbFileExportAction.EditValue;

                if (Convert.ToBoolean(selectedItem.Option & FileExportOption.SaveToFile) && txtFile.Text.Trim() == string.Empty)
                {
                    errorProvider.SetError(txtFile, Resources.ErrorNoFileName);
                    valid = false;
                }

                if (Convert.ToBoolean(selectedItem.Option & FileExportOption.Email))
                {
                    if (string.IsNullOrEmpty(txtExportEmailSubject.Text.Trim()))
                    {
                        errorProvider.SetError(txtExportEmailSubject, Resources.ErrorNoEmailSubject);
                        valid = false;
                    }

                    // ValidateEmail sets its own error mark, so only the flag is cleared here.
                    if (!ValidateEmail(txtExportEmailRecipients))
                    {
                        valid = false;
                    }
                }
            }
            else if (wizardPage == wpDatabaseExportOptions)
            {
                if (string.IsNullOrEmpty(txtConnectionString.Text))
                {
                    errorProvider.SetError(txtConnectionString, Resources.ErrorNoConnectionString);
                    valid = false;
                }

                if (string.IsNullOrEmpty(txtTableName.Text))
                {
                    errorProvider.SetError(txtTableName, Resources.ErrorNoTableName);
                    valid = false;
                }
            }
            else if (wizardPage == wpActions)
            {
                // The action e-mail fields are checked only when at least one action exists; the
                // ordering and duplicate checks below run separately once there are two or more.
                if (lbActions.Items.Count == 0)
                {
                    XtraMessageBox.Show(this, Resources.ErrorNoActions, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    valid = false;
                }
                else if (cbSendActionsEmail.Checked)
                {
                    if (string.IsNullOrEmpty(txtActionEmailSubject.Text.Trim()))
                    {
                        errorProvider.SetError(txtActionEmailSubject, Resources.ErrorNoEmailSubject);
                        valid = false;
                    }

                    if (!ValidateEmail(txtActionEmailRecipients))
                    {
                        valid = false;
                    }
                }

                if (lbActions.Items.Count > 1)
                {
                    // A delete must be the final action; a delete anywhere else, for example
                    // Delete followed by Move, fails the page.
                    bool containsNotLastDelete = false;

                    foreach (ActionListBoxItem listBoxItem in lbActions.Items)
                    {
                        // find any delete action that is NOT the last action
                        if (listBoxItem.Action is DeleteAction && listBoxItem != lbActions.Items[lbActions.Items.Count - 1])
                        {
                            containsNotLastDelete = true;
                            break;
                        }
                    }

                    if (containsNotLastDelete)
                    {
                        XtraMessageBox.Show(this, Resources.ErrorDeleteNotLastAction, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        valid = false;
                    }
                    else
                    {
                        // This is reached only when delete placement passed, so at most one of the
                        // two message boxes appears.
                        bool containsDuplicates = false;

                        // cannot have duplicate actions unless they are remove/add from two different groups
                        foreach (ActionListBoxItem listBoxItem1 in lbActions.Items)
                        {
                            foreach (ActionListBoxItem listBoxItem2 in lbActions.Items)
                            {
                                // Every ordered pair of distinct items is compared, so n actions
                                // cost n×n checks. Two actions of one type count as duplicates
                                // unless both are add-to-group or both remove-from-group actions
                                // whose GroupDN values still differ after lower-casing and
                                // trimming. Two Enable actions are duplicates, as are two group
                                // adds whose DNs differ only in case or surrounding spaces.
                                if (listBoxItem1 != listBoxItem2 && listBoxItem1.Action.GetType() == listBoxItem2.Action.GetType())
                                {
                                    if ((listBoxItem1.Action is AddToGroupAction && ((AddToGroupAction)listBoxItem1.Action).GroupDN.ToLower().Trim() != ((AddToGroupAction)listBoxItem2.Action).GroupDN.ToLower().Trim())
                                        || (listBoxItem1.Action is RemoveFromGroupAction && ((RemoveFromGroupAction)listBoxItem1.Action).GroupDN.ToLower().Trim() != ((RemoveFromGroupAction)listBoxItem2.Action).GroupDN.ToLower().Trim()))
                                    {

                                    }
                                    else
                                    {
                                        containsDuplicates = true;
                                        break;
                                    }
                                }
                            }

                            // The inner break leaves only the inner loop, so the outer loop needs
                            // its own exit.
                            if (containsDuplicates)
                            {
                                break;
                            }
                        }

                        if (containsDuplicates)
                        {
                            XtraMessageBox.Show(this, Resources.ErrorDuplicateActions, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            valid = false;
                        }
                    }
                }
            }

            return valid;
        }

        private bool ValidateEmailSubject(Control textBox)
        {
            bool validEmailSubject = true;

            // Marks the control with the no-e-mail message when its trimmed text is empty and
            // returns whether any text was present.
            if (textBox.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(textBox, Resources.ErrorNoEmail);
                validEmailSubject = false;
            }

            return validEmailSubject;
        }

        private bool ValidateEmail(Control textBox)
        {
            bool validEmail = true;

            // Empty recipients get the missing-address mark. Otherwise the whole trimmed text is
            // matched against the expression from settings; Regex.Match succeeds on a match
            // anywhere, so only the expression decides whether it is anchored.
            if (textBox.Text.Trim() == string.Empty)
            {
                errorProvider.SetError(textBox, Resources.ErrorNoEmail);
                validEmail = false;
            }
            else if (!Regex.Match(textBox.Text.Trim(), Settings.Default.EmailAddressValidationExpression).Success)
            {
                errorProvider.SetError(textBox, Resources.ErrorInvalidEmailAddress);
                validEmail = false;
            }
            return validEmail;
        }

        private static void SendTestEmail(IList<object> args)
        {
            // The caller must pass settings, recipient address and subject at positions 0, 1 and
            // 2; an object of the wrong type at any position throws InvalidCastException here.
            var emailSettings = (EmailSettings)args[0];
            string emailAddress = (string)args[1];
            string emailSubject = (string)args[2];

            // The body is always the fixed test text, and every SMTP value, credentials included,
            // comes from the settings object.
            Emailer.SendEmail(emailSettings.EmailFromAddress, emailSettings.EmailFromName, emailAddress, emailSubject,
                Resources.TestEmailBody, emailSettings.SMTPHost, emailSettings.SMTPPort, emailSettings.SMTPEnableSSL, emailSettings.SMTPRequiresAuthentication,
                emailSettings.SMTPCredentialsUsername, emailSettings.SMTPCredentialsPassword, emailSettings.SMTPCredentialsDomain);
        }

        private static string GetActionDescription(Management.Actions.Action action)
        {
            // Actions are tested by runtime type in this order. Those with a target add it in
            // parentheses after the caption, so a move yields the move caption followed by the
            // destination OU in brackets.
            if (action is EnableAction)
            {
                return Resources.ActionEnableDesc;
            }
            else if (action is DisableAction)
            {
                return Resources.ActionDisableDesc;
            }
            else if (action is DeleteAction)
            {
                return Resources.ActionDeleteDesc;
            }
            else if (action is MoveAction)
            {
                return string.Format("{0} ({1})", Resources.ActionMoveDesc, ((MoveAction)action).DestinationOU);
            }
            else if (action is AddToGroupAction)
            {
                return string.Format("{0} ({1})", Resources.ActionAddToGroupDesc, ((AddToGroupAction)action).GroupDN);
            }
            else if (action is RemoveFromGroupAction)
            {
                return string.Format("{0} ({1})", Resources.ActionRemoveFromGroupDesc, ((RemoveFromGroupAction)action).GroupDN);
            }
            else if (action is RemoveFromAllGroupsAction)
            {
                return Resources.ActionRemoveFromAllGroupsDesc;
            }
            else if (action is SetExpiryDateAction)
            {
                return string.Format("{0} ({1})", Resources.ActionSetExpiryDateDesc, ((SetExpiryDateAction)action).ExpiryDate);
            }
            else
            {
                // Any other action type yields an empty caption rather than an error.
                return string.Empty;
            }
        }
    }
}
