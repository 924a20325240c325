/*
 * Turns a binary security descriptor into a Boolean that is true when the password change right is
 * denied both to Everyone and to SELF. GetValue chooses the check from the Calculate property and
 * passes the first raw value to a private method. That method loads the descriptor, reads its
 * access rules and looks for the two deny entries on the change-password object type.
 */
using System;
using System.DirectoryServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Xml.Serialization;

using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
	
	[Serializable]
	public class SecurityDescriptorColumn : Column
	{
		private const string CHANGE_PASSWORD_GUID = "{AB721A53-1E2F-11D0-9819-00AA0040529B}";
		private const string SID_NT_AUTHORITY_SELF = "S-1-5-10";
		private const string SID_EVERYONE = "S-1-1-0";
		
		/// <summary>
		/// Parsed once per instance so each access rule's ObjectType can be compared as a Guid, not
		/// as text.
		/// </summary>
		private Guid _changePasswordGUID = new Guid(CHANGE_PASSWORD_GUID);
		
		#region Properties
		[XmlAttribute]
		public SecurityDescriptorCalculation Calculate { get; set; }
		#endregion

		public SecurityDescriptorColumn()
		{
			this.DataType = typeof(Boolean);
			this.DBType = DBColumnType.Boolean;
		}

		#region Column implementation
		public override object GetValue(ResultPropertyValueCollection ldapProperty)
		{
			// An empty property gives null, so the cell stays empty instead of reading false.
			if(ldapProperty.Count == 0)
				return null;
			
			switch(this.Calculate)
			{
				case SecurityDescriptorCalculation.UserCannotChangePassword:
					// Only the first value is read, and it must be a byte array, or the cast
					// throws InvalidCastException.
					return GetUserCannotChangePassword((byte[])ldapProperty[0]);
			}
			// Any Calculate value without a case above also gives null.
			return null;
		}
		#endregion
		
		#region Private functions
		private bool GetUserCannotChangePassword(byte[] sdBytes)
		{
			bool bEveryoneDeny = false;
			bool bNtAuthSelfDeny = false;
			
			ActiveDirectorySecurity adSec = new ActiveDirectorySecurity();
			adSec.SetSecurityDescriptorBinaryForm(sdBytes);

			SecurityIdentifier sid = new System.Security.Principal.SecurityIdentifier(sdBytes, 0);
			
			// Both explicit and inherited rules are read, with SecurityIdentifier as the identity
			// type, so IdentityReference.Value is a SID string that can be compared with the
			// constants.
			foreach(ActiveDirectoryAccessRule adAccessRule in adSec.GetAccessRules(true, true, sid.GetType()))
				if(adAccessRule.ObjectType == _changePasswordGUID)
				{
					if(adAccessRule.IdentityReference.Value == SID_EVERYONE && adAccessRule.AccessControlType == AccessControlType.Deny)
						bEveryoneDeny = true;
					if(adAccessRule.IdentityReference.Value == SID_NT_AUTHORITY_SELF && adAccessRule.AccessControlType == AccessControlType.Deny)
						bNtAuthSelfDeny = true;
				}
			// Both deny entries must be present: a descriptor that denies the right only to
			// Everyone gives false.
			return bNtAuthSelfDeny && bEveryoneDeny;
		}
		#endregion
	}
	
}
