/*
 * Column that returns the first attribute value as a DateTime converted to local time. An
 * Unspecified kind is treated as UTC by ToLocalTime. A missing attribute gives null.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class DateColumn : Column
    {
        public DateColumn()
        {
            this.DataType = typeof(DateTime);
            this.DBType = DBColumnType.DateTime;
        }

        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            return Convert.ToDateTime(ldapProperty[0]).ToLocalTime();
        }
    }
}
