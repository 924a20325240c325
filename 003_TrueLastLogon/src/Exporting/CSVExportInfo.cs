/*
 * CSV export settings; adds the text encoding to the shared file settings.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Exporting
{
    [Serializable]
    public class CSVExportInfo : FileExportInfo
    {
        #region [ Properties ]

        [XmlAttribute]
        public FileEncoding Encoding { get; set; }

        #endregion
    }
}
