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
            Object result = ldapProperty[0];
            if (result is String)
                value = ((String)result == this.CompareTo);
            else if (result is Int16)
                value = ((Int16)result == Convert.ToInt16(this.CompareTo));
            else if (result is Int32)
                value = ((Int32)result == Convert.ToInt32(this.CompareTo));
            else if (result is Int64)
                value = ((Int64)result == Convert.ToInt64(this.CompareTo));
            else if (result is DateTime)
                value = ((DateTime)result == Convert.ToDateTime(this.CompareTo));

            if (this.Negate)
                value = !value;
            return value;
        }
    }
}
