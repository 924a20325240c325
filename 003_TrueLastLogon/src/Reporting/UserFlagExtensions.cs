/*
 * True only when all of needle's bits are set in haystack; NONE, being zero, always matches.
 */
namespace TrueLastLogon.Reporting
{
    public static class UserFlagExtensions
    {
        /// <summary>
        /// Checks if the given flag exists in current enum flag instance
        /// </summary>
        public static bool Contains(this UserFlags haystack, UserFlags needle)
        {
            return (haystack & needle) == needle;
        }
    }
}
