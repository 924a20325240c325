/*
 * Column that shows whether any bit of Mask is set in a 32-bit attribute value.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class FlagColumn : Column
    {
        [XmlAttribute]
        public Int32 Mask { get; set; }
        [XmlAttribute]
        public bool Negate { get; set; }

        public FlagColumn()
        {
            this.DataType = typeof(bool);
            this.DBType = DBColumnType.Boolean;
        }

        /// <summary>
        /// For example, value 514 (0x202) with Mask 2 gives 2, which is nonzero, so the result is
        /// true; Negate makes it false. A Mask of 0 always yields false before negation. A missing
        /// attribute returns null and is not negated.
        /// </summary>
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            bool value = Convert.ToBoolean((Int32)ldapProperty[0] & this.Mask);
            if (this.Negate)
                value = !value;
            return value;
        }
    }
}
