/*
 * Settings for one directory query, saved and loaded through XmlSerializer. They cover the domain,
 * the lists of DCs and OUs, credentials, object classes, column IDs, filter and sort expressions,
 * a client timeout and an attached report. The plain password is kept only in memory. XML storage
 * goes through EncryptedPassword, whose accessors convert to and from Password on every access.
 */
using System;
using System.Xml.Serialization;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Reporting;
using TrueLastLogon.Security;

namespace TrueLastLogon.ActiveDirectory
{
    [Serializable]
    public class QueryInfo
    {
        [XmlAttribute("DomainName")]
        public string DomainName { get; set; }
        [XmlArray("DCs")]
        [XmlArrayItem("DC")]
        public string[] DCs { get; set; }
        [XmlArray("OUs")]
        [XmlArrayItem("OU")]
        public string[] OUs { get; set; }
        [XmlAttribute("Username")]
        public string Username { get; set; }
        /// <summary>
        /// Excluded from XML, so the clear text is never serialized.
        /// </summary>
        [XmlIgnore]
        public string Password { get; set; }
        /// <summary>
        /// The getter encrypts Password each time it is read, and null or empty gives null, so no
        /// attribute is written. The setter decrypts into Password, so loading XML fills the clear
        /// text.
        /// </summary>
        [XmlAttribute("EncryptedPassword")]
        public string EncryptedPassword
        {
            get 
            { 
                return string.IsNullOrEmpty(Password) ? null : SecurityUtils.EncryptString(Password); 
            }
            set 
            { 
                Password = string.IsNullOrEmpty(value) ? null : SecurityUtils.DecryptString(value); 
            }
        }
        [XmlAttribute("ObjectClasses")]
        public ObjectClass ObjectClasses { get; set; }
        /// <summary>
        /// This property has no XML attribute marker, so XmlSerializer writes it as a child
        /// element.
        /// </summary>
        public string ColumnsIDs { get; set; }
        [XmlAttribute("DataFilter")]
        public string DataFilter { get; set; }
        [XmlElement("QuickFilter")]
        public QuickFilterType? QuickFilter { get; set; }
        [XmlElement("QuickFilterParameters")]
        public object[] QuickFilterParameters { get; set; }
        [XmlAttribute("DataSort")]
        public string DataSort { get; set; }
        [XmlAttribute("ClientTimeout")]
        public int ClientTimeout { get; set; }
        [XmlElement("Report")]
        public Report Report { get; set; }

        public QueryInfo()
        {
            // ClientTimeout starts at -1 and keeps that value unless the XML or a caller sets it.
            ClientTimeout = -1;
        }
    }
}
