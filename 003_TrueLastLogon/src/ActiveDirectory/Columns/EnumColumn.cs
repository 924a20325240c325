/*
 * Column that maps a numeric attribute to a text label using the configured EnumItems list.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class EnumColumn : Column
    {
        [XmlAttribute]
        public string DefaultValue { get; set; }
        public List<EnumItem> EnumItems { get; set; }

        public EnumColumn()
        {
            this.EnumItems = new List<EnumItem>();
        }

        /// <summary>
        /// The lookup order is: the Description of the first item whose Value matches, then
        /// DefaultValue if it is non-empty, then the number as text. For example, with only item
        /// 512 "Normal" and no default, 514 gives "514".
        /// </summary>
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;

            int value = Convert.ToInt32(ldapProperty[0]);
            EnumItem enumItem = EnumItems.Find(x => x.Value == value);
            if (enumItem != null)
                return enumItem.Description;
            if (!string.IsNullOrEmpty(this.DefaultValue))
                return this.DefaultValue;

            return value.ToString();
        }
    }
}
