/*
 * XLSX export settings; adds nothing to the shared file settings.
 */
using System;
using System.Xml.Serialization;

namespace TrueLastLogon.Exporting
{
    [Serializable]
    public class XLSXExportInfo : FileExportInfo
    {
    }
}
