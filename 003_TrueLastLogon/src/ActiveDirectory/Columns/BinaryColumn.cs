/*
 * Column that renders the first value of a binary attribute as hyphen-separated hex pairs, so
 * bytes 1 and 171 give "01-AB"; an absent attribute gives null.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class BinaryColumn : Column
    {
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            return BitConverter.ToString((Byte[])ldapProperty[0]);
        }
    }
}
