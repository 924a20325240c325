/*
 * Names the group that objects are added to. It asks for the same thing as RemoveFromGroupDialog
 * (DomainName, Username and Password in, GroupDN out, typed or picked in the group selector, and
 * ErrorNoGroupDN when left blank), so it takes that dialog whole and only changes the caption.
 */
using TrueLastLogon.Properties;

namespace TrueLastLogon.Dialogs
{
    public class AddToGroupDialog : RemoveFromGroupDialog
    {
        public AddToGroupDialog()
        {
            Text = Resources.ActionAddToGroupDesc;
        }
    }
}
