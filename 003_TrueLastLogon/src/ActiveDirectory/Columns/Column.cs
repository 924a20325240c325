/*
 * Base definition of one report column. It names the LDAP attribute to read and the header text,
 * and it describes how the value is exported to a database table: the column name, type, string
 * size, precision and nullability. GetValue turns the attribute's values from a search result into
 * a cell value. Subclasses override GetValue and set DataType and DBType in their constructors so
 * that they return typed results. Instances are read from and written to XML through
 * XmlSerializer, so values from the configuration replace the constructor defaults.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;
using TrueLastLogon.Security;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    /// <summary>
    /// Lets XmlSerializer write and read each listed subclass wherever a Column is declared,
    /// recording the concrete type; a new subclass must be added here or serializing it fails.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(StringColumn)),
     XmlInclude(typeof(IntegerColumn)),
     XmlInclude(typeof(DateColumn)),
     XmlInclude(typeof(FileTimeColumn)),
     XmlInclude(typeof(FlagColumn)),
     XmlInclude(typeof(MultiValueColumn)),
     XmlInclude(typeof(CompareColumn)),
     XmlInclude(typeof(EnumColumn)),
     XmlInclude(typeof(PropertyCountColumn)),
     XmlInclude(typeof(SecurityDescriptorColumn)),
     XmlInclude(typeof(BinaryColumn)),
     XmlInclude(typeof(UserParametersColumn)),
     XmlInclude(typeof(GuidColumn)),
     XmlInclude(typeof(SidColumn)),
     XmlInclude(typeof(LastAuthenticatedDCColumn))]
    public class Column
    {
        public const int DEFAULT_STRING_SIZE = 1024;
        public const int DEFAULT_NUMBER_PRECISION = 38;
        [XmlAttribute]
        public string ID { get; set; }
        [XmlAttribute]
        public string HeaderText { get; set; }
        [XmlAttribute]
        public string LDAPProperty { get; set; }
        /// <summary>
        /// This property is not written to XML, so after deserialization it holds only what the
        /// concrete class's parameterless constructor sets.
        /// </summary>
        [XmlIgnore]
        public Type DataType { get; set; }
        [XmlAttribute]
        public bool ExportToDB { get; set; }
        [XmlAttribute]
        public string DBColumnName { get; set; }
        [XmlAttribute]
        public DBColumnType DBType { get; set; }
        [XmlAttribute]
        public int DBNumberPrecision { get; set; }
        [XmlAttribute]
        public int DBStringSize { get; set; }
        [XmlAttribute]
        public bool DBAllowsNull { get; set; }
        [XmlAttribute]
        public bool NonReplicated { get; set; }

        /// <summary>
        /// The defaults describe a nullable text column of 1024 characters; XmlSerializer runs this
        /// constructor first and then overwrites these with any attributes present.
        /// </summary>
        public Column()
        {
            this.DataType = typeof(string);
            this.ExportToDB = true;
            this.DBType = DBColumnType.String;
            this.DBStringSize = DEFAULT_STRING_SIZE;
            this.DBNumberPrecision = DEFAULT_NUMBER_PRECISION;
            this.DBAllowsNull = true;
            this.NonReplicated = false;
        }

        /// <summary>
        /// Only the first attribute value is used; an attribute with no values gives null rather
        /// than an empty string.
        /// </summary>
        public virtual object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;
            return ldapProperty[0].ToString();
        }

        public override string ToString()
        {
            return this.HeaderText;
        }
    }
}
