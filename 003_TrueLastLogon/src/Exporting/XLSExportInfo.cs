/*
 * Marks an export as the older Excel format; ExportingForm chooses XLS output by this type.
 */
using System;

namespace TrueLastLogon.Exporting
{
  /// <summary>
  /// Contains information about an output file in Microsoft's Excel format.
  /// </summary>
  [Serializable]
  public class XLSExportInfo : FileExportInfo
  {
    public XLSExportInfo() : base()
    { }
  }
}
