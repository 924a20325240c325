/*
 * Column that reduces an attribute to a boolean by testing whether its first value equals the
 * configured CompareTo text. CompareTo is converted to the value's runtime type (string, 16-, 32-
 * or 64-bit integer, or DateTime) before the equality test. For example, an Int32 value 512 with
 * CompareTo "512" gives true, and Negate flips that to false. A value of any other type compares
 * as false, and so becomes true when Negate is set. A missing attribute returns null before Negate
 * is applied.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class CompareColumn : Column
    {
        [XmlAttribute]
        public string CompareTo { get; set; }
        [XmlAttribute]
        public bool Negate { get; set; }

        public CompareColumn()
        {
            this.DataType = typeof(bool);
            this.DBType = DBColumnType.Boolean;
        }

        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            Boolean value = false;
            Object ldapValue = ldapProperty[0];
            if (ldapValue is String)
                value = ((String)ldapValue == this.CompareTo);
            else if (ldapValue is Int16)
                value = ((Int16)ldapValue == Convert.ToInt16(this.CompareTo));
            else if (ldapValue is Int32)
                value = ((Int32)ldapValue == Convert.ToInt32(this.CompareTo));
            else if (ldapValue is Int64)
                value = ((Int64)ldapValue == Convert.ToInt64(this.CompareTo));
            else if (ldapValue is DateTime)
                value = ((DateTime)ldapValue == Convert.ToDateTime(this.CompareTo));

            if (this.Negate)
                value = !value;
            return value;
        }
    }
}
