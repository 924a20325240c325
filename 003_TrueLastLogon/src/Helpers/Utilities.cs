/*
 * Static helpers shared across the library: license state and checks, path resolution against the
 * assembly folder, and masking of connection string passwords. Signature reads the stored license
 * signature, which IsLicensedVersion formats into the license text before validating it.
 * IsFullVersion is static state that any caller can set and read.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace TrueLastLogon.Helpers
{
	public sealed class Utilities
	{
        #region [ Parameters ]


        #region [ License ]

        public static int TrialLimit
        {
            // Parsed from a resource string on every read; a non-numeric value throws
            // FormatException.
            get { return Convert.ToInt32(Properties.LibResources.TrialLimit); }
        }
        public static bool IsFullVersion { get; set; }
        public static string Signature 
        {
            get
            {
                // Returns an empty string when the license settings can't be loaded; the exception
                // is only logged.
                string signature = string.Empty;

                try
                {
                    signature = Configuration.LicenseSettings.Load(GetFullPathRelativeToAssembly(Properties.Settings.Default.LicenseFilePath)).Signature;
                }
                catch (Exception ex)
                {
                    Tracing.Logger.Write(ex);
                }

                return signature;
            }

            set
            {
                // Load or save failures are logged and swallowed, so the caller is not told when
                // the signature wasn't stored.
                try
                {
                    Configuration.LicenseSettings settings = Configuration.LicenseSettings.Load(GetFullPathRelativeToAssembly(Properties.Settings.Default.LicenseFilePath));
                    settings.Signature = value;
                    settings.Save();
                }
                catch (Exception ex)
                {
                    Tracing.Logger.Write(ex);
                }
            }
        }

        #endregion

        #endregion


        #region [ Methods ]


        /// <summary>
        /// Combines the path with the executing assembly's folder and normalizes it, so
        /// Templates\mail.html resolves next to the library. Path.Combine returns a rooted path as
        /// is. Returns an empty string when the folder can't be determined.
        /// </summary>
        public static string GetFullPathRelativeToAssembly(string relativePath)
        {
            string executingAssemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string fullPath = string.Empty;
            if (executingAssemblyPath != null)
            {
                fullPath = Path.Combine(executingAssemblyPath, relativePath);
                return Path.GetFullPath(fullPath);
            }
            return fullPath;
        }


        /// <summary>
        /// Masks only the value after the first pwd= or password= key, using the same number of
        /// asterisks. For example, "Server=x;Password=abc" becomes "Server=x;Password=***". Null or
        /// empty input returns null, and a string without a password is returned unchanged.
        /// </summary>
        public static string HideConnectionStringPassword(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return null;
            }

            Match passwordMatch = Regex.Match(connectionString, @"(?:pwd|password)\s*=\s*([^;]*)", RegexOptions.IgnoreCase);
            if (passwordMatch.Success)
            {
                int passwordStartIndex = passwordMatch.Groups[1].Index;
                int passwordLength = passwordMatch.Groups[1].Length;

                connectionString = connectionString.Remove(passwordStartIndex, passwordLength);
                connectionString = connectionString.Insert(passwordStartIndex, string.Empty.PadRight(passwordLength, '*'));
            }

            return connectionString;
        }


        #endregion


        #region [ Licensing ]

        public static bool IsLicensedVersion()
        {
            try
            {
                // Formats the signature into the license text and loads it. It then validates the
                // signature against the public key with a Standard type condition, and treats an
                // empty failure list as licensed. Any exception, such as malformed license text,
                // yields false.
                return !Portable.Licensing.Validation.LicenseValidationExtensions.Signature(Portable.Licensing.Validation.LicenseValidationExtensions.Validate(Portable.Licensing.License.Load(string.Format(Properties.Settings.Default.License, Signature))), Properties.Settings.Default.PublicKey).When(lic => lic.Type.Equals(Portable.Licensing.LicenseType.Standard)).AssertValidLicense().Any();
            }
            catch (Exception) { return false; }
        }

        #endregion
    }
}
