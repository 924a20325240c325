/*
 * Settings for exporting to a database table. The connection string is kept in plain form in
 * memory but serialized only in encrypted form.
 */
using System;
using System.Xml.Serialization;
using TrueLastLogon.Security;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.Exporting
{
    [Serializable]
    public class DatabaseExportInfo : ExportInfo
    {
        #region [ Properties ]

        [XmlIgnore]
        public string ConnectionString { get; set; }

        /// <summary>
        /// Serialized in place of ConnectionString. The getter encrypts on every read and the
        /// setter decrypts, and null or empty maps to null in both directions.
        /// </summary>
        [XmlAttribute]
        public string EncryptedConnectionString
        {
            get
            {
                if (!string.IsNullOrEmpty(ConnectionString))
                {
                    return SecurityUtils.EncryptString(ConnectionString);
                }

                return null;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    ConnectionString = SecurityUtils.DecryptString(value);
                }
                else
                {
                    ConnectionString = null;
                }
            }
        }

        [XmlAttribute]
        public string TableName { get; set; }

        [XmlAttribute]
        public DBTableAction TableAction { get; set; }

        #endregion
    }
}
