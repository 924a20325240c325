/*
 * Empty base for export settings; the XmlInclude list lets XmlSerializer write and read any listed
 * subtype through a property typed as this base.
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
    [XmlInclude(typeof(DatabaseExportInfo))]
    public class ExportInfo
    {
    }
}
