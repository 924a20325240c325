/*
 * Settings shared by all file exports, stored as XML attributes: what to do with the file, where
 * to save it and whom to email it to.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Exporting
{
    [Serializable]
    [XmlInclude(typeof(FileExportInfo))]
    [XmlInclude(typeof(CSVExportInfo))]
    [XmlInclude(typeof(PDFExportInfo))]
    [XmlInclude(typeof(XLSExportInfo))]
    [XmlInclude(typeof(XLSXExportInfo))]
    public class FileExportInfo : ExportInfo
    {
        #region [ Properties ]

        /// <summary>
        /// Flag set tested bitwise by Exporter, so SaveToFile and Email can be combined.
        /// </summary>
        [XmlAttribute]
        public FileExportOption ExportOptions { get; set; }

        [XmlAttribute] 
        public string EmailRecipients { get; set; }

        [XmlAttribute] 
        public string EmailSubject { get; set; }

        [XmlAttribute]
        public string FilePath { get; set; }

        [XmlAttribute]
        public bool AppendTimestamp { get; set; }

        #endregion
    }
}
