/*
 * Runs a saved query against the directory, then applies the configured actions to every matching
 * object and tallies the results. ExecuteActions fetches the data through ADUtilities and merges
 * the data filter and quick filter into one DataView row filter. It sorts the view and copies the
 * rows out before any action runs. Each row is counted as succeeded only if every action on it
 * succeeds. Per-action success and failure lists feed an optional summary email. ExecuteAction
 * picks the directory call from the action's runtime type and sends it to the first DC that
 * answered the retrieval.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Helpers;
using TrueLastLogon.Mail;
using TrueLastLogon.Management.Actions;
using Action = TrueLastLogon.Management.Actions.Action;

namespace TrueLastLogon.Management
{
    public static class ActionsExecuter
    {
        /// <summary>
        /// Overload that runs the actions without sending a summary email. The null template,
        /// settings and replacement collection are never read, because sendEmail is false.
        /// </summary>
        public static void ExecuteActions(QueryInfo queryInfo, List<Action> actions, ColumnsSettings columnsSettings, out int objectsCount, out int succeededCount, out List<string> succeededSAMAccountNames, out int failedCount, out List<string> failedSAMAccountNames)
        {
            ExecuteActions(queryInfo, actions, columnsSettings, false, null, null, null, out objectsCount, out succeededCount, out succeededSAMAccountNames, out failedCount, out failedSAMAccountNames);
        }

        /// <summary>
        /// When sendEmail is true, replaceInTemplate and emailSettings are dereferenced without
        /// checks, so they must be non-null. All out parameters are assigned before any action
        /// runs.
        /// </summary>
        public static void ExecuteActions(QueryInfo queryInfo, List<Action> actions, ColumnsSettings columnsSettings, bool sendEmail, string emailTemplatePath, EmailSettings emailSettings, System.Collections.Specialized.NameValueCollection replaceInTemplate, out int objectsCount, out int succeededCount, out List<string> succeededSAMAccountNames, out int failedCount, out List<string> failedSAMAccountNames)
        {
            // Resolves the query's column IDs into the column definitions that the retrieval below
            // fetches.
            List<Column> columns = columnsSettings.GetColumnsByIDs(queryInfo.ColumnsIDs);

            List<DCRetrievalError> dcRetrievalErrors;
            List<string> successfulDCs;
            // Wrapping the retrieved table in a DataView lets the filter and sort apply without
            // altering the table itself. successfulDCs receives the DCs that answered, and index 0
            // of it is used for every action.
            DataView table = new DataView(ADUtilities.RetrieveData(queryInfo.DomainName, queryInfo.DCs, queryInfo.OUs, queryInfo.Username, queryInfo.Password, queryInfo.ObjectClasses, columns, queryInfo.ClientTimeout, out successfulDCs, out dcRetrievalErrors));

            string dataFilterExpression = DataFilterParser.GetDataViewFilterExpression(queryInfo.DataFilter);

            string quickFilterExpression = null;
            // The quick filter is optional. When it is absent, quickFilterExpression stays null
            // and only the data filter applies.
            if (queryInfo.QuickFilter != null)
                quickFilterExpression = QuickFilterGenerator.GetQuickFilterString(queryInfo.DomainName, queryInfo.Username, queryInfo.Password, queryInfo.QuickFilter.Value, queryInfo.QuickFilterParameters);

            string finalExpression = null;
            // Both filters present gives "(A) AND (B)"; the parentheses keep an OR inside either
            // expression from binding across the AND. One filter alone is used as is. Neither
            // leaves null, so the view shows all rows.
            if (!String.IsNullOrEmpty(dataFilterExpression) && !String.IsNullOrEmpty(quickFilterExpression))
                finalExpression = String.Format("({0}) AND ({1})", dataFilterExpression, quickFilterExpression);
            else if (!String.IsNullOrEmpty(dataFilterExpression))
                finalExpression = dataFilterExpression;
            else if (!String.IsNullOrEmpty(quickFilterExpression))
                finalExpression = quickFilterExpression;

            table.RowFilter = finalExpression;

            table.Sort = queryInfo.DataSort;
            // The rows are copied into an array because the view is live. DeleteAction calls
            // row.Delete(), which drops the row from the view and would shift the indexes during
            // the loop below.
            var rows = new DataRow[table.Count];

            for (int i = 0; i < table.Count; i++)
            {
                rows[i] = table[i].Row;
            }

            // All directory calls in this run go to this one DC. An empty successfulDCs throws
            // here, before any action runs.
            string dc = successfulDCs[0];

            // objectsCount counts every matching row, before the trial cap. With 500 matches and a
            // cap of 50, objectsCount is 500 while succeeded plus failed is 50.
            objectsCount = rows.Length;
            succeededCount = failedCount = 0;
            succeededSAMAccountNames = new List<string>();
            failedSAMAccountNames = new List<string>();

            // The lists are keyed by Action instance, and Action does not override Equals here.
            // Passing the same instance twice in actions makes the Add calls below throw.
            var successList = new Dictionary<Action, List<string>>();
            var failureList = new Dictionary<Action, List<string>>();

            foreach (var action in actions)
            {
                successList.Add(action, new List<string>());
                failureList.Add(action, new List<string>());
            }

            for (int i = 0; i < rows.Length; i++)
            {
                // Trial builds stop after TrialLimit rows. The remaining rows get no action and
                // appear in neither result list.
                if (!Utilities.IsFullVersion && i >= Utilities.TrialLimit) break;

                // The account name is read before the actions run, because reading a row after
                // row.Delete() throws.
                var sAMAccountName = rows[i][ADUtilities.SamAccountColumnName].ToString();
                var failed = false;
                // The actions run in list order on the same row. A MoveAction therefore rewrites
                // the DN that later actions read, and any action after a DeleteAction on that row
                // throws when it reads the DN and is recorded as failed.
                foreach (Action action in actions)
                {
                    // Any exception marks only this action as failed for this account. The
                    // remaining actions and rows still run.
                    try
                    {
                        ExecuteAction(rows[i], action, dc, queryInfo.Username, queryInfo.Password);
                        successList[action].Add(sAMAccountName);
                    }
                    catch
                    {
                        failureList[action].Add(sAMAccountName);
                        failed = true;
                    }
                }
                // One failed action out of three is enough to put the account in the failed list,
                // and it is added there only once.
                if (failed)
                {
                    failedCount++;
                    failedSAMAccountNames.Add(sAMAccountName);
                }
                else
                {
                    succeededCount++;
                    succeededSAMAccountNames.Add(sAMAccountName);
                }
            }

            if (sendEmail)
            {
                // These keys are written into the caller's collection, which then feeds both the
                // body template and the subject. The counts are formatted with the invariant
                // culture.
                replaceInTemplate[EmailBodyGenerator.PlaceholderTotalObjects] = objectsCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                replaceInTemplate[EmailBodyGenerator.PlaceholderSuccessfullCount] = succeededCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                replaceInTemplate[EmailBodyGenerator.PlaceholderFailedCount] = failedCount.ToString(System.Globalization.CultureInfo.InvariantCulture);
                // The per-action detail is built from the success and failure dictionaries filled
                // above.
                replaceInTemplate[EmailBodyGenerator.PlaceholderActionDetails] = EmailBodyGenerator.GenerateActionsDetails(actions, successList, failureList);

                string body = EmailBodyGenerator.GenerateEmailBody(emailTemplatePath, replaceInTemplate);

                string subject = EmailBodyGenerator.ReplaceSubjectPlaceHolders(emailSettings.EmailSubject, replaceInTemplate);

                // An exception while sending propagates to the caller, after all directory changes
                // have already been made.
                Emailer.SendEmail(emailSettings.EmailFromAddress, emailSettings.EmailFromName, emailSettings.EmailRecipients, subject, body, emailSettings.SMTPHost, emailSettings.SMTPPort, emailSettings.SMTPEnableSSL, emailSettings.SMTPRequiresAuthentication, emailSettings.SMTPCredentialsUsername, emailSettings.SMTPCredentialsPassword, emailSettings.SMTPCredentialsDomain);
            }
        }

        /// <summary>
        /// Applies one action to one row's object using the given DC and credentials. Exceptions
        /// from ADUtilities propagate to the caller, which records the failure. An action of a type
        /// not matched below does nothing and so counts as succeeded.
        /// </summary>
        private static void ExecuteAction(DataRow row, Action action, string dc, string username, string password)
        {
            // The DN is read fresh on each call, so it reflects any earlier MoveAction. The cast
            // throws if the cell holds DBNull.
            var domainAndObjectPath = (string)row[ADUtilities.DNColumnName];

            if (action is DisableAction)
            {

                ADUtilities.DisableObject(dc, domainAndObjectPath, username, password);
            }
            else if (action is EnableAction)
            {
                ADUtilities.EnableObject(dc, domainAndObjectPath, username, password);
            }
            else if (action is DeleteAction)
            {
                ADUtilities.DeleteObject(dc, domainAndObjectPath, username, password);
                // The row is marked deleted only after the directory delete returns. If
                // DeleteObject throws, the row stays in place.
                row.Delete();
            }
            else if (action is MoveAction)
            {
                var mAction = (MoveAction)action;
                string newPath;
                string newDN;
                ADUtilities.MoveObject(dc, domainAndObjectPath, mAction.DestinationOU, username, password, out newPath, out newDN);
                //update paths
                row[ADUtilities.DNColumnName] = newDN;
                row[ADUtilities.PathsColumnName] = new List<string>(new[] { newPath }); //clear and set only new past paths

            }
            else if (action is AddToGroupAction)
            {
                var gAction = (AddToGroupAction)action;
                ADUtilities.AddObjectToGroup(dc, domainAndObjectPath, gAction.GroupDN, username, password);
            }
            else if (action is RemoveFromGroupAction)
            {
                var rfgAction = (RemoveFromGroupAction)action;
                ADUtilities.RemoveObjectFromGroup(dc, domainAndObjectPath, rfgAction.GroupDN, username, password);
            }
            else if (action is RemoveFromAllGroupsAction)
            {
                ADUtilities.RemoveObjectFromAllGroups(dc, domainAndObjectPath, username, password);

            }
            else if (action is SetExpiryDateAction)
            {
                var expAction = (SetExpiryDateAction)action;
                ADUtilities.SetExpirationDate(dc, domainAndObjectPath, username, password, expAction.ExpiryDate);
            }
        }
    }
}
