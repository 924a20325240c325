/*
 * Column whose GetValue always returns null, whatever the attribute holds.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class LastAuthenticatedDCColumn : Column
    {
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            return null;
        }
    }
}
