using System;

namespace TrueLastLogon.ActiveDirectory
{
    /// <summary>
    /// Represents Active Directory domain account policy.
    /// </summary>
    public class AccountPolicy
    {
        /// <summary>
        /// Gets or sets the maximum password age.
        /// </summary>
        /// <value>The maximum password age.</value>
        public TimeSpan? MaximumPasswordAge { get; set; }

        /// <summary>
        /// Gets or sets the minimum password age.
        /// </summary>
        /// <value>The minimum password age.</value>
        public TimeSpan? MinimumPasswordAge { get; set; }

        /// <summary>
        /// Gets or sets the minimum length of password.
        /// </summary>
        /// <value>The length of the minimum password.</value>
        public int? MinimumPasswordLength { get; set; }

        /// <summary>
        /// Gets or sets the length of the password history.
        /// </summary>
        /// <value>The length of the password history.</value>
        public int? PasswordHistoryLength { get; set; }

        /// <summary>
        /// Gets or sets the password properties.
        /// </summary>
        /// <value>The password properties.</value>
        public PasswordProperties? PasswordProperties { get; set; }

        /// <summary>
        /// Gets or sets the lockout duration.
        /// </summary>
        /// <value>The lockout duration.</value>
        public TimeSpan? LockoutDuration { get; set; }

        /// <summary>
        /// Gets or sets the lockout threshold.
        /// </summary>
        /// <value>The lockout threshold.</value>
        public int? LockoutThreshold { get; set; }

        /// <summary>
        /// Gets or sets the lockout observation window.
        /// </summary>
        /// <value>The lockout observation window.</value>
        public TimeSpan? LockoutObservationWindow { get; set; }
    }
}
