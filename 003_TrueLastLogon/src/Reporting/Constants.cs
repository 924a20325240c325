/*
 * Collects the fixed names that report tables share: the domain and path columns, the records
 * table, the account-state column names and two directory attribute names.
 */
using System;

namespace TrueLastLogon.Reporting
{
	/// <summary>
	/// Names that the report tables share.
	/// </summary>
	public static class Constants
	{
		public const String DomainColumnName = "Domain";
		public const String PathColumnName = "Path";
		public const String RecordsTableName = "Records";
		
		#region Column Names
		/// <summary>
		/// These values are column names, and several are longer than the constant's name; for
		/// example, PassNotRequire holds PasswordNotRequired.
		/// </summary>
		public const string Disabled		= "Disabled";
		public const string Lockout			= "Lockout";
		public const string LockoutTime		= "LockoutTime";
		public const string PassNotRequire	= "PasswordNotRequired";
		public const string MustChangePass	= "MustChangePassword";
		public const string PassLastSet		= "PasswordLastSet";
		public const string PassExpired		= "PasswordExpired";
		/// <summary>
		/// There are three fixed horizons of 7, 14 and 21 days, matching the UsersWithPassExpireIn
		/// report types.
		/// </summary>
		public const string PassExpireIn7Days	= "PassExpireIn7Days";
		public const string PassExpireIn14Days	= "PassExpireIn14Days";
		public const string PassExpireIn21Days	= "PassExpireIn21Days";
		public const string PassNeverExpire	= "PasswordNeverExpires";
		/// <summary>
		/// This matches the Boolean that SecurityDescriptorColumn computes and the
		/// UsersCannotChangePass report.
		/// </summary>
		public const string CannotChangePass	= "UserCannotChangePassword";
		
		/// <summary>
		/// These two hold directory attribute names spelled as LDAP spells them, including the
		/// hyphen and the case, unlike the column names above.
		/// </summary>
		public const string AttrMsDsPso			= "msDS-ResultantPSO";
		public const string AttrPwdLastSet		= "pwdLastSet";
		#endregion
	}
}
