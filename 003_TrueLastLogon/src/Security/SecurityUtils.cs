using System;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;
using System.Text;
using System.IO;

namespace TrueLastLogon.Security
{
    public static class SecurityUtils
    {
        /// <summary>
        /// The additional entropy used to make the encryption/decryption more secure
        /// </summary>
        private static readonly byte[] Entropy = { 0, 0, 0, 0, 0 };

        /// <summary>
        /// Encrypts a string
        /// </summary>
        /// <param name="plainText">The text to be encrypted</param>
        /// <returns>A base64 string representing the encrypted text</returns>
        public static string EncryptString(string plainText)
        {
            if (string.IsNullOrEmpty(plainText))
                return null;

            return Convert.ToBase64String(ProtectedData.Protect(Encoding.Unicode.GetBytes(plainText), Entropy, DataProtectionScope.LocalMachine));
        }

        /// <summary>
        /// Decrypts an string
        /// </summary>
        /// <param name="cypher">A base64 string representing the encrypted text</param>
        /// <returns>The decrypted text</returns>
        public static string DecryptString(string cypher)
        {
            if (string.IsNullOrEmpty(cypher))
                return null;

            var encryptedData = Convert.FromBase64String(cypher);
            var decryptedData = ProtectedData.Unprotect(encryptedData, Entropy, DataProtectionScope.LocalMachine);
            return Encoding.Unicode.GetString(decryptedData);
        }

        public static bool CheckWritePermission(string filename)
        {
            try
            {
                UserFileAccessRights rights = new UserFileAccessRights(filename);
                return rights.canModify();
            }
            catch
            {
                return false;
            }
        }

        public static void GrantFullControlAccess(string filepath)
        {
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            var fileSecurity = File.GetAccessControl(filepath);
            fileSecurity.SetAccessRule(new FileSystemAccessRule(everyone, FileSystemRights.FullControl,
                                                                AccessControlType.Allow));
            File.SetAccessControl(filepath, fileSecurity);
        }
    }
}
