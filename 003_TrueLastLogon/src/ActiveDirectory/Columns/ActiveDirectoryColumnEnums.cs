/*
 * Declares the option enumerations the columns read: the casing step of StringColumn, the
 * calculation that SecurityDescriptorColumn runs, and the named properties of the UserParameters
 * value.
 */
using System;

namespace TrueLastLogon.ActiveDirectory.Columns
{
	#region CharacterCasing
	/// <summary>
	/// An enum for casing options
	/// </summary>
	public enum CharacterCasing
	{
		/// <summary>
		/// Normal is the zero default and has no case in StringColumn, so a column without a casing
		/// attribute keeps the text unchanged.
		/// </summary>
		Normal,
		Upper,
		Lower
	}
	#endregion
	
	#region SecurityDescriptorCalculation
	/// <summary>
	/// Enum for the available binary security descriptor calculations
	/// </summary>
	public enum SecurityDescriptorCalculation
	{
		/// <summary>
		/// This is the only calculation, and SecurityDescriptorColumn returns null for any other
		/// value.
		/// </summary>
		UserCannotChangePassword,
	}
	#endregion

	#region UserParametersProperty
	/// <summary>
	/// An enum for the UserParameters properties
	/// </summary>
	public enum UserParametersProperty
	{
        Callback,
        KeyboardLayout,
        MinEncryptionLevel,
        NWLogonServer,
        WFHomeDir,
        WFHomeDirDrive,
        InitialProgram,
        MaxConnectionTime,
        MaxDisconnectionTime,
        MaxIdleTime,
        WFProfilePath,
        Shadow,
        WorkDirectory,
        CallbackNumber,
        // ----------
        fInheritInitialProgram,
        fInheritCallback,
        /// <summary>Use the callback number specified by the user configuration</summary>
        fInheritCallbackNumber,
        fInheritShadow,
        fInheritMaxSessionTime,
		/// <summary>Use the Disconnect setting in the user configuration</summary>
        fInheritMaxDisconnectionTime,
        fInheritMaxIdleTime,
        fInheritAutoClient,
        fInheritSecurity,
        fPromptForPassword,
        fResetBroken,
        fReconnectSame,
        fLogonDisabled,
        fAutoClientDrives,
        fAutoClientLpts,
        fForceClientLptDef,
        fDisableEncryption,
        fHomeDirectoryMapRoot,
        fUseDefaultGina,
        fDisableCpm,
        fDisableCdm,
        fDisableCcm
	}
	#endregion
}
