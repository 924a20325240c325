/*
 * Column that joins every value of a multi-valued attribute into one string.
 */
using System;
using System.DirectoryServices;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class MultiValueColumn : Column
    {
        [XmlAttribute]
        public string Separator { get; set; }
        [XmlAttribute]
        public string RegexPattern { get; set; }
        [XmlAttribute]
        public string ReplaceBy { get; set; }

        public MultiValueColumn()
        {
            this.Separator = ";";
        }

        /// <summary>
        /// Each value is first passed through Regex.Replace, but only when both RegexPattern and
        /// ReplaceBy are non-empty, so an empty ReplaceBy cannot be used to delete matches. For
        /// example, "CN=A,OU=x" and "CN=B,OU=y" with the pattern "^CN=([^,]+),.*" and "$1" give
        /// "A;B" with the default separator.
        /// </summary>
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            
            String[] values = new String[ldapProperty.Count];
            for(int i = 0; i < ldapProperty.Count; i++)
            {
                values[i] = ldapProperty[i].ToString();
                if (!String.IsNullOrEmpty(this.RegexPattern) && !String.IsNullOrEmpty(this.ReplaceBy))
                    values[i] = Regex.Replace(values[i], this.RegexPattern, this.ReplaceBy);
            }
            return String.Join(this.Separator, values);
        }
    }
}
