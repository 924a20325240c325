// Stand-in for System.DirectoryServices.ActiveDirectorySecurity / ActiveDirectoryAccessRule: reads the
// access rules of a binary security descriptor (nTSecurityDescriptor).
using System.Security.AccessControl;
using System.Security.Principal;

namespace System.DirectoryServices
{
    public class ActiveDirectorySecurity
    {
        private RawSecurityDescriptor _descriptor;

        public void SetSecurityDescriptorBinaryForm(byte[] binaryForm)
        {
            _descriptor = new RawSecurityDescriptor(binaryForm, 0);
        }

        /// <summary>The DACL's entries as rules, identities as SIDs.</summary>
        public AuthorizationRuleCollection GetAccessRules(bool includeExplicit, bool includeInherited, Type targetType)
        {
            // targetType is ignored, so identities stay SecurityIdentifier even when NTAccount is
            // asked for. The real class translates them to the requested type.
            var rules = new AuthorizationRuleCollection();
            if (_descriptor == null || _descriptor.DiscretionaryAcl == null) return rules;
            foreach (GenericAce ace in _descriptor.DiscretionaryAcl)
            {
                var known = ace as KnownAce;
                if (known == null) continue;
                bool inherited = (ace.AceFlags & AceFlags.Inherited) != 0;
                if (inherited ? !includeInherited : !includeExplicit) continue;
                var objectAce = ace as ObjectAce;
                Guid objectType = objectAce != null && (objectAce.ObjectAceFlags & ObjectAceFlags.ObjectAceTypePresent) != 0 ? objectAce.ObjectAceType : Guid.Empty;
                Guid inheritedType = objectAce != null && (objectAce.ObjectAceFlags & ObjectAceFlags.InheritedObjectAceTypePresent) != 0 ? objectAce.InheritedObjectAceType : Guid.Empty;
                bool deny = ace.AceType == AceType.AccessDenied || ace.AceType == AceType.AccessDeniedObject;
                rules.AddRule(new ActiveDirectoryAccessRule(known.SecurityIdentifier, known.AccessMask, inherited, ace.InheritanceFlags, ace.PropagationFlags,
                    objectType, inheritedType, deny ? AccessControlType.Deny : AccessControlType.Allow));
            }
            return rules;
        }
    }

    public class ActiveDirectoryAccessRule : ObjectAccessRule
    {
        internal ActiveDirectoryAccessRule(IdentityReference identity, int accessMask, bool isInherited, InheritanceFlags inheritanceFlags,
            PropagationFlags propagationFlags, Guid objectType, Guid inheritedObjectType, AccessControlType type)
            : base(identity, accessMask, isInherited, inheritanceFlags, propagationFlags, objectType, inheritedObjectType, type)
        {
        }
    }
}
