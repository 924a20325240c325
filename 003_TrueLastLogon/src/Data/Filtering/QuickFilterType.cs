/*
 * Lists the quick search filters. Five of them test a number of days against logons or password
 * and account expiry, and the rest test a fixed account state.
 */
namespace TrueLastLogon.Data.Filtering
{
	#region QuickFilterType
	/// <summary>
	/// SmartSearch filter types
	/// </summary>
	public enum QuickFilterType
	{
		NotLoggedOnInXDays,
		LoggedOnInXDays,
		NeverLoggedOn,
		PasswordExpiresInLessThanXDays,
		PasswordExpiresInMoreThanXDays,
		AccountExpiresInTheNextXDays,
		AccountExpired,
		LockedAccount,
		UnlockedAccount,
		DisabledAccount,
		EnabledAccount,
		NonExpiringPassword,
	}
	#endregion
}
