/*
 * Lists the actions offered for selected user or computer accounts, from state changes to group
 * membership.
 */
namespace TrueLastLogon.Management
{
	/// <summary>
	/// Actions that can be performed on selected users / computers
	/// </summary>
	public enum ActionType
	{
		Enable,
		Disable,
		Delete,
		Move,
		AddToGroup,
		RemoveFromGroup,
		RemoveFromAllGroups,
		SetExpiryDate
	}
}
