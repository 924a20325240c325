/*
 * Column that returns the first attribute value as a 32-bit integer and exports it as a number.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class IntegerColumn : Column
    {
        public IntegerColumn()
        {
            this.DataType = typeof(Int32);
            this.DBType = DBColumnType.Number;
        }

        /// <summary>
        /// Convert.ToInt32 throws OverflowException for values outside the Int32 range.
        /// </summary>
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            return Convert.ToInt32(ldapProperty[0]);
        }
    }
}
