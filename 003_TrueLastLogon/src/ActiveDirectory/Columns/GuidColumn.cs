/*
 * Column that turns a binary attribute into a GUID and returns it as hyphenated text; the Guid
 * constructor throws unless the array is exactly 16 bytes long.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class GuidColumn : Column
    {
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            Guid value = new Guid((byte[])ldapProperty[0]);
            return value.ToString();
        }
    }
}
