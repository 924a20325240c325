/*
 * Declares the enumerations the directory code shares: the retrieval progress stages, the object
 * classes to read, the container kinds, the domain password-policy bits and the bit masks of the
 * first configuration flags word.
 */
using System;

namespace TrueLastLogon.ActiveDirectory
{
	#region ADRetrievalStatus
	/// <summary>
	/// Enum for the status of the directory retrieval
	/// </summary>
	public enum ADRetrievalStatus
	{
		RetrievingDomainControllers,
		RetrievingObjects,
		UpdatingNonReplicatedAttributes,
		Completed
	}
	#endregion
	
	#region ObjectClass
	/// <summary>
	/// Enum for the active directory object class
	/// </summary>
	[Flags]
	public enum ObjectClass
	{
		/// <summary>
		/// These are flag values, so both classes can be chosen at once: Users | Computers is 3.
		/// </summary>
		Users = 1,
		Computers = 2
	}
	#endregion
	
	#region ContainerType
	/// <summary>
	/// Enum for the container types
	/// </summary>
	public enum ContainerType
	{
		Domain,
		Group,
		OrganizationalUnit,
		Container
	}
	#endregion
	
	#region PasswordProperties
	/// <summary>
	/// Enum for the password properties
	/// </summary>
	[Flags()]
	public enum PasswordProperties
	{
		/// <summary>
		/// The bits combine. For example, 0x11 sets DOMAIN_PASSWORD_COMPLEX and
		/// DOMAIN_PASSWORD_STORE_CLEARTEXT.
		/// </summary>
		DOMAIN_PASSWORD_COMPLEX = 0x1, // The server will enforce password complexity.
		DOMAIN_PASSWORD_NO_ANON_CHANGE = 0x2, // The server will not allow an anonymous client to initiate a password change.
		DOMAIN_PASSWORD_NO_CLEAR_CHANGE = 0x4, // The server will not allow password changes to take place that use reversible encryption.
		DOMAIN_LOCKOUT_ADMINS = 0x8, // The server will cause account lockout to have effect on domain administrator accounts.
		DOMAIN_PASSWORD_STORE_CLEARTEXT = 0x10,
		DOMAIN_REFUSE_PASSWORD_CHANGE = 0x20 // Reserved.
	}
	#endregion
	
	#region CtxCfgFlags1Masks
	/// <summary>
	/// Mask for flag 1
	/// </summary>
    public enum CtxCfgFlags1Masks : uint
	{
        /// <summary>
        /// Each member is one bit of a 32-bit unsigned word, from 0x10000000 down to 0x00000004.
        /// The enum has no Flags attribute, so test a bit with (flags &amp; (uint)mask) != 0.
        /// </summary>
        F1MSK_INHERITINITIALPROGRAM		= 0x10000000,
        F1MSK_INHERITCALLBACK			= 0x08000000,
        /// <summary>if enabled, use cfgnoinherit, else cfgnocallbacknumber</summary>
        F1MSK_INHERITCALLBACKNUMBER		= 0x04000000,
        F1MSK_INHERITSHADOW				= 0x02000000,
        F1MSK_INHERITMAXSESSIONTIME		= 0x01000000,
        /// <summary>if enabled, use cfgnoinherit, else cfgnodisconntimeout</summary>
        F1MSK_INHERITMAXDISCONNECTIONTIME= 0x00800000,
        F1MSK_INHERITMAXIDLETIME		= 0x00400000,
        F1MSK_INHERITAUTOCLIENT			= 0x00200000,
        F1MSK_INHERITSECURITY			= 0x00100000,
        F1MSK_PROMPTFORPASSWORD			= 0x00080000,
        F1MSK_RESETBROKEN				= 0x00040000,
        F1MSK_RECONNECTSAME				= 0x00020000,
        F1MSK_LOGONDISABLED				= 0x00010000,
        F1MSK_AUTOCLIENTDRIVES			= 0x00008000,
        F1MSK_AUTOCLIENTLPTS			= 0x00004000,
        F1MSK_FORCECLIENTLPTDEF			= 0x00002000,
        F1MSK_DISABLEENCRYPTION			= 0x00001000,
        F1MSK_HOMEDIRECTORYMAPROOT		= 0x00000800,
        F1MSK_USEDEFAULTGINA			= 0x00000400,
        F1MSK_DISABLECPM				= 0x00000200,
        F1MSK_DISABLECDM				= 0x00000100,
        F1MSK_DISABLECCM				= 0x00000080,
        F1MSK_DISABLELPT				= 0x00000040,
        F1MSK_DISABLECLIP				= 0x00000020,
        F1MSK_DISABLEEXE				= 0x00000010,
        F1MSK_WALLPAPERDISABLED			= 0x00000008,
        /// <summary>
        /// The two lowest bits, 0x1 and 0x2, have no member.
        /// </summary>
        F1MSK_DISABLECAM				= 0x00000004,
	}
	#endregion
}
