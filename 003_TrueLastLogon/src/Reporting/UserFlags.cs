/*
 * Names the bits of an account's control flags so reports can test them with
 * UserFlagExtensions.Contains. Because of Flags, values combine with bitwise OR and print as
 * comma-joined names. Each member is a single bit, except NONE, which is zero.
 */
using System;

namespace TrueLastLogon.Reporting
{
    [Flags]
    public enum UserFlags
    {
        SCRIPT = 0x0001,                        //The logon script is executed. 
        /// <summary>
        /// A normal enabled user is NORMAL_ACCOUNT, 0x200 = 512; adding this bit gives 0x202 = 514.
        /// </summary>
        ACCOUNTDISABLE = 0x0002,                //The user account is disabled. 
        HOMEDIR_REQUIRED = 0x0008,              //The home folder is required. 
        LOCKOUT = 0x0010,                       //The user account is locked. 
        PASSWD_NOTREQD = 0x0020,                //No password is required. 
        PASSWD_CANT_CHANGE = 0x0040,            //The user cannot change the password. 
        ENCRYPTED_TEXT_PWD_ALLOWED = 0x0080,    //The user can send an encrypted password. 
        TEMP_DUPLICATE_ACCOUNT = 0x0100,        //This is an account for users whose primary account is in another domain. This account provides user access to this domain, but not 
        //to any domain that trusts this domain. Also known as a single-user account. 
        NORMAL_ACCOUNT = 0x0200,                //This is a default account type that represents a typical user. 
        /// <summary>
        /// The values skip 0x0004, 0x0400, 0x4000, 0x8000 and 0x2000000, so a value with any of
        /// those bits set has no full name here and ToString prints it as a number.
        /// </summary>
        INTERDOMAIN_TRUST_ACCOUNT = 0x0800,     //This is a permit to trust account for a system domain that trusts other domains. 
        /// <summary>
        /// Combined with ACCOUNTDISABLE, this gives 0x1002 = 4098.
        /// </summary>
        WORKSTATION_TRUST_ACCOUNT = 0x1000,     //This is a computer account for a computer that is a member of this domain. 
        SERVER_TRUST_ACCOUNT = 0x2000,          //This is a computer account for a system backup domain controller that is a member of this domain. 
        DONT_EXPIRE_PASSWD = 0x10000,           //Represents the password, which should never expire on the account. 
        MNS_LOGON_ACCOUNT = 0x20000,            //This is an MNS logon account. 
        SMARTCARD_REQUIRED = 0x40000,           //When this flag is set, it forces the user to log on by using a smart card. 
        TRUSTED_FOR_DELEGATION = 0x80000,       //When this flag is set, the service account (the user or computer account) under which a service runs is trusted for Kerberos delegation. Any such service can impersonate a client requesting the service. 
        NOT_DELEGATED = 0x100000,               //When this flag is set, the security context of the user is not delegated to a service even if the service account is set as trusted for Kerberos delegation. 
        USE_DES_KEY_ONLY = 0x200000,            //Restrict this principal to use only Data Encryption Standard (DES) encryption types for keys. 
        DONT_REQ_PREAUTH = 0x400000,            //This account does not require Kerberos pre-authentication for logon. 
        PASSWORD_EXPIRED = 0x800000,            //The user password has expired. This flag is created by the system using data from the pwdLastSet attribute and the domain policy. 
        TRUSTED_TO_AUTH_FOR_DELEGATION = 0x1000000, //The account is enabled for delegation. This is a security-sensitive setting; accounts with this option enabled should be tightly controlled. This setting allows a service that runs under the account to assume a client's identity and authenticate as that user to other remote servers on the network. 
        PARTIAL_SECRETS_ACCOUNT = 0x04000000,   //The account is a read-only domain controller (RODC). This is a security-sensitive setting; removing this setting from an RODC compromises security on that server.
        /// <summary>
        /// Being zero, NONE matches every value in Contains and is what ToString shows for an empty
        /// set.
        /// </summary>
        NONE = 0x0000
    }
}
