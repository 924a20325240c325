/*
 * Declares the reporting enumerations: the reference days for date ranges, a data type tag and
 * every predefined report. Each report name encodes an object class, a condition and often a
 * period, as in UsersNotLoggedInLast30Days.
 */
using System;

namespace TrueLastLogon.Reporting
{
	/// <summary>
	/// Type of Days
	/// </summary>
	public enum DayType
	{
		Today,
		Yesterday,
		FirstDayOfWeek,
		LastDayOfWeek,
		FirstDayOfMonth,
		LastDayOfMonth,
		/// <summary>
		/// FourteenDayBefore is the only member that is an offset; the others are calendar
		/// boundaries.
		/// </summary>
		FourteenDayBefore
	}
	
	/// <summary>
	/// This has a single member.
	/// </summary>
	public enum DataType
	{
		IntDateTime
	}
	
	/// <summary>
	/// Enum of all reports types available
	/// </summary>
	public enum ReportType
	{
		/// <summary>
		/// Values follow declaration order, so inserting a member shifts every later value; for
		/// example, AllComputers is 36.
		/// </summary>
		AllUsers,
		DisabledUsers,
		EnabledUsers,
		LockedUsers,
		UnlockedUsers,
		UsersCreatedToday,
		UsersCreatedThisWeek,
		UsersCreatedThisMonth,
		ExpiredUsers,
		UsersExpiredToday,
		UsersExpiredThisWeek,
		UsersExpiredThisMonth,
		UsersWithExpiryDate,
		UsersNotLoggedInLast14Days,
		UsersNotLoggedInLast30Days,
		UsersNotLoggedInLast3Months,
		UsersNotLoggedInLast6Months,
		UsersNotLoggedInLast12Months,
		UsersLoggedInLast14Days,	// true last logon only
		UsersLoggedInLast30Days,	// true last logon only
		UsersLoggedInLast3Months,	// true last logon only
		UsersLoggedInLast6Months,	// true last logon only
		UsersLoggedInLast12Months,	// true last logon only
		UsersNeverLoggedOn,
		/// <summary>
		/// This one combines two conditions: no logon in 30 days, or no logon ever.
		/// </summary>
		UsersNotLoggedInLast30DaysOrNever,
		UsersPassNotRequire,
		UsersMustChangePassAtNextLogin,
		UsersPassChangedToday,
		UsersPassChangedThisWeek,
		UsersPassChangedThisMonth,
		UsersWithExpiredPass,
		UsersWithPassExpireIn7Days,
		UsersWithPassExpireIn14Days,
		UsersWithPassExpireIn21Days,
		UsersWithPassNeverExpire,
		UsersCannotChangePass,		// optional data from LDAP
		/// <summary>
		/// The computer reports start here and mirror the user logon and creation reports. There
		/// are no computer reports for account state, expiry or passwords.
		/// </summary>
		AllComputers,
		ComputersCreatedToday,
		ComputersCreatedThisWeek,
		ComputersCreatedThisMonth,
		ComputersNotLoggedInLast14Days,
		ComputersNotLoggedInLast30Days,
		ComputersNotLoggedInLast3Months,
		ComputersNotLoggedInLast6Months,
		ComputersNotLoggedInLast12Months,
		ComputersLoggedInLast14Days,	// true last logon only
		ComputersLoggedInLast30Days,	// true last logon only
		ComputersLoggedInLast3Months,	// true last logon only
		ComputersLoggedInLast6Months,	// true last logon only
		ComputersLoggedInLast12Months,	// true last logon only
		ComputersNeverLoggedOn
	}
}
