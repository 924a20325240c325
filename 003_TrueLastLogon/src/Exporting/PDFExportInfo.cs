/*
 * PDF export settings; adds nothing to the shared file settings.
 */
using System;

namespace TrueLastLogon.Exporting
{
    [Serializable]
    public class PDFExportInfo : FileExportInfo
    {
    }
}
