/*
 * Builds the HTML bodies and subjects of notification emails. A template file is resolved against
 * the assembly folder and read. Every key of a name-value collection, written in braces in the
 * text, is then replaced by its value, and the subject goes through the same replacement.
 * GenerateActionsDetails produces an HTML block for each account action, and its output can be
 * passed in as one of those values.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;
using TrueLastLogon.Properties;
using TrueLastLogon.Management.Actions;
using TrueLastLogon.Helpers;

namespace TrueLastLogon.Mail
{
	public class EmailBodyGenerator
	{

        #region [ Placeholders ]

        /// <summary>
        /// Keys for the replacement collection. A template writes each one in braces, such as
        /// {TOTAL_OBJECTS}, because the braces are added only when matching.
        /// </summary>
        public const string PlaceholderScheduleName = "SCHEDULE_NAME";
        public const string PlaceholderTotalObjects = "TOTAL_OBJECTS";
        public const string PlaceholderSuccessfullCount = "SUCCESSFULL_COUNT";
        public const string PlaceholderFailedCount = "FAILED_COUNT";
        public const string PlaceholderActionDetails = "ACTION_DETAILS";

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Reads the whole template at once. A missing file throws from File.ReadAllText before any
        /// replacement happens.
        /// </summary>
        public static string GenerateEmailBody(string templatePath, NameValueCollection placeHoldersValues)
        {
            string body = File.ReadAllText(Utilities.GetFullPathRelativeToAssembly(templatePath));
            return ReplacePlaceHolders(body, placeHoldersValues);
        }

        public static string ReplaceSubjectPlaceHolders(string subject, NameValueCollection placeHoldersValues)
        {
            return ReplacePlaceHolders(subject, placeHoldersValues);
        }

        /// <summary>
        /// Every action in the list must have an entry in both dictionaries, even an empty list, or
        /// the indexers throw KeyNotFoundException. Output follows list order: a header with the
        /// description, then a success count heading and its items, then a failure count heading
        /// and its items.
        /// </summary>
        public static string GenerateActionsDetails(List<Action> actions, Dictionary<Action, List<string>> successList, Dictionary<Action, List<string>> failedList)
        {
            StringBuilder sb = new StringBuilder();

            foreach (Action action in actions)
            {
                // append action description
                sb.AppendFormat(
                    @"<div style=""font-weight: bold; border-bottom: solid 1px black; margin:10px 0px 10px 0px;"">{0}</div>",
                    string.Format(LibResources.EmailActionDescription, GetActionDescription(action))
                );

                // append items for which the action was executed successfully
                sb.AppendFormat(
                    @"<div style=""font-weight: bold; margin:10px 0px 5px 0px;"">{0}</div>",
                    string.Format(LibResources.EmailActionSuccess, successList[action].Count)
                );

                // Items are joined with a break between them but not after the last, so items a
                // and b give a<br />b. An empty list adds nothing after its heading.
                for (int i = 0; i < successList[action].Count; i++)
                {
                    sb.Append(successList[action][i]);

                    if (i != successList[action].Count - 1)
                    {
                        sb.Append("<br />");
                    }
                }

                // append items for which the action failed
                sb.AppendFormat(
                    @"<div style=""font-weight: bold; margin:10px 0px 5px 0px;"">{0}</div>",
                    string.Format(LibResources.EmailActionFailed, failedList[action].Count)
                );

                // Same joining as for successes. The next action's header is a block div, so it
                // starts on its own line without a trailing break.
                for (int i = 0; i < failedList[action].Count; i++)
                {
                    sb.Append(failedList[action][i]);

                    if (i != failedList[action].Count - 1)
                    {
                        sb.Append("<br />");
                    }
                }
            }

            return sb.ToString();
        }

        #endregion


        #region [ Helper Methods ]

        /// <summary>
        /// Each key becomes the pattern {KEY}, and every occurrence is replaced in turn. A null
        /// collection returns the input unchanged, and keys absent from the text change nothing.
        /// Example: FAILED_COUNT with value 3 turns "Failed: {FAILED_COUNT}" into "Failed: 3".
        /// </summary>
        private static string ReplacePlaceHolders(string input, NameValueCollection placeHoldersValues)
        {
            if (placeHoldersValues != null)
            {
                foreach (string key in placeHoldersValues.AllKeys)
                {
                    input = Regex.Replace(input, string.Format("{{{0}}}", key), placeHoldersValues[key].Replace("$", "$$"));
                }
            }

            return input;
        }

        /// <summary>
        /// Checks concrete types in this order. Move, group and expiry actions append their target
        /// in parentheses, and an unrecognized type yields an empty string so the header still
        /// renders.
        /// </summary>
        private static string GetActionDescription(Action action)
        {
            if (action is EnableAction)
            {
                return LibResources.ActionEnableDesc;
            }

            if (action is DisableAction)
            {
                return LibResources.ActionDisableDesc;
            }

            if (action is DeleteAction)
            {
                return LibResources.ActionDeleteDesc;
            }

            if (action is MoveAction)
            {
                return string.Format("{0} ({1})", LibResources.ActionMoveDesc, ((MoveAction)action).DestinationOU);
            }

            if (action is AddToGroupAction)
            {
                return string.Format("{0} ({1})", LibResources.ActionAddToGroupDesc, ((AddToGroupAction)action).GroupDN);
            }

            if (action is RemoveFromGroupAction)
            {
                return string.Format("{0} ({1})", LibResources.ActionRemoveFromGroupDesc, ((RemoveFromGroupAction)action).GroupDN);
            }

            if (action is RemoveFromAllGroupsAction)
            {
                return LibResources.ActionRemoveFromAllGroupsDesc;
            }

            if (action is SetExpiryDateAction)
            {
                return string.Format("{0} ({1})", LibResources.ActionSetExpiryDateDesc, ((SetExpiryDateAction)action).ExpiryDate);
            }

            return string.Empty;
        }

        #endregion

    }
}
