/*
 * Column that converts a 64-bit Windows file time into a local DateTime.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class FileTimeColumn : Column
    {
        public FileTimeColumn()
        {
            this.DataType = typeof(DateTime);
            this.DBType = DBColumnType.DateTime;
        }

        /// <summary>
        /// The cast needs the value to be boxed as a long. Zero, negative values and Int64.MaxValue
        /// all produce null instead of a date.
        /// </summary>
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            Int64 value = (Int64)ldapProperty[0];
            if (value <= 0 || value == Int64.MaxValue)
                return null;
            return DateTime.FromFileTime(value);
        }
    }
}
