// Stand-in for the DevExpress file exporters (DevExpress.XtraPrinting.Export): writes a PrintedTable as CSV (own code)
// and as XLS/XLSX through NPOI (HSSF/XSSF).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace DevExpress.XtraPrinting.Export
{
  public static class TableExporter
  {
    /// <summary>Header of captions, then one line a row of display texts, quoted where needed.</summary>
    public static void WriteCsv(PrintedTable table, string filePath, CsvExportOptions options)
    {
      var separator = string.IsNullOrEmpty(options.Separator) ? "," : options.Separator;
      using (var writer = new StreamWriter(filePath, false, options.Encoding ?? Encoding.UTF8))
      {
        writer.NewLine = "\r\n";
        writer.WriteLine(string.Join(separator, table.Captions.Select(c => Quote(c, separator))));
        foreach (var row in table.Texts)
          writer.WriteLine(string.Join(separator, row.Select(c => Quote(c, separator))));
      }
    }

    private static string Quote(string text, string separator)
    {
      text = text ?? string.Empty;
      if (text.Contains(separator) || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0)
        return "\"" + text.Replace("\"", "\"\"") + "\"";
      return text;
    }

    /// <summary>One sheet: a bold header row of captions, then the rows; numbers shown unformatted stay numbers.</summary>
    public static void WriteExcel(PrintedTable table, string filePath, bool openXml)
    {
      IWorkbook workbook = openXml ? (IWorkbook)new XSSFWorkbook() : new HSSFWorkbook();
      var sheet = workbook.CreateSheet("Sheet");
      var headerStyle = workbook.CreateCellStyle();
      var bold = workbook.CreateFont();
      bold.IsBold = true;
      headerStyle.SetFont(bold);

      var header = sheet.CreateRow(0);
      for (var i = 0; i < table.Captions.Count; i++)
      {
        var cell = header.CreateCell(i);
        cell.SetCellValue(table.Captions[i]);
        cell.CellStyle = headerStyle;
        sheet.SetColumnWidth(i, Math.Min(255, Math.Max(4, table.Widths[i] / 7)) * 256);
      }

      for (var r = 0; r < table.Texts.Count; r++)
      {
        var row = sheet.CreateRow(r + 1);
        for (var i = 0; i < table.Texts[r].Length; i++)
        {
          var value = table.Values[r][i];
          var text = table.Texts[r][i];
          var cell = row.CreateCell(i);
          // A cell stays a number here only when its display text is the plain current-culture
          // text of its value. Any DisplayFormat turns the number into a text cell, unlike the
          // library's default export of values with their formats.
          if (IsNumber(value) && text == Convert.ToString(value, CultureInfo.CurrentCulture))
            cell.SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
          else
            cell.SetCellValue(text);
        }
      }

      using (var stream = File.Create(filePath))
        workbook.Write(stream);
    }

    private static bool IsNumber(object value)
    {
      return value is int || value is long || value is short || value is byte || value is uint || value is ulong
        || value is ushort || value is double || value is float || value is decimal;
    }
  }
}
