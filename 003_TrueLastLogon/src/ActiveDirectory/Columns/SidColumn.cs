/*
 * Column that converts a binary security identifier, read from offset 0, to its "S-1-..." string
 * form.
 */
using System;
using System.DirectoryServices;
using System.Security.Principal;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class SidColumn : Column
    {
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            return new SecurityIdentifier((byte[])ldapProperty[0], 0).ToString();
        }
    }
}
