// Stand-in for the DevExpress PDF exporter (DevExpress.XtraPrinting.Export.Pdf): draws a PrintedTable as a table with
// a header row on A4 pages (landscape when the link asks), through PDFsharp, split across as many pages as it takes.
using System;
using System.IO;
using System.Linq;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace DevExpress.XtraPrinting.Export.Pdf
{
  public static class PdfTableWriter
  {
    private const double Margin = 30, RowHeight = 14, Padding = 2;

    public static void Write(PrintedTable table, string filePath)
    {
      FileFontResolver.Register();
      var font = new XFont(FileFontResolver.Family, 8);
      var boldFont = new XFont(FileFontResolver.Family, 8, XFontStyleEx.Bold);
      // The page here is always A4 in points (595 by 842), swapped when Landscape is set. The
      // link's paper kind and margins, which the library uses, are not read here.
      double pageWidth = table.Landscape ? 842 : 595, pageHeight = table.Landscape ? 595 : 842;

      // Column widths follow the grid's, shrunk to the page width when wider.
      var total = Math.Max(1, table.Widths.Sum());
      var scale = Math.Min(1.0, (pageWidth - 2 * Margin) / total);
      var widths = table.Widths.Select(w => w * scale).ToArray();
      // One row slot on each page goes to the repeated header. Rows have a fixed height of 14
      // points and never wrap, so longer text is clipped to its cell.
      var rowsPerPage = Math.Max(1, (int)((pageHeight - 2 * Margin) / RowHeight) - 1);

      using (var document = new PdfDocument())
      {
        var rowIndex = 0;
        do
        {
          var page = document.AddPage();
          page.Width = XUnit.FromPoint(pageWidth);
          page.Height = XUnit.FromPoint(pageHeight);
          using (var gfx = XGraphics.FromPdfPage(page))
          {
            var y = Margin;
            DrawRow(gfx, table.Captions.ToArray(), widths, y, boldFont, XBrushes.LightGray);
            for (var n = 0; n < rowsPerPage && rowIndex < table.Texts.Count; n++, rowIndex++)
            {
              y += RowHeight;
              DrawRow(gfx, table.Texts[rowIndex], widths, y, font, null);
            }
          }
        } while (rowIndex < table.Texts.Count);
        document.Save(filePath);
      }
    }

    private static void DrawRow(XGraphics gfx, string[] cells, double[] widths, double y, XFont font, XBrush background)
    {
      var x = Margin;
      for (var i = 0; i < widths.Length; i++)
      {
        var rect = new XRect(x, y, widths[i], RowHeight);
        if (background != null) gfx.DrawRectangle(background, rect);
        gfx.DrawRectangle(XPens.Gray, rect);
        var state = gfx.Save();
        gfx.IntersectClip(rect);
        gfx.DrawString(cells[i] ?? string.Empty, font, XBrushes.Black, new XRect(x + Padding, y, widths[i] - 2 * Padding, RowHeight), XStringFormats.CenterLeft);
        gfx.Restore(state);
        x += widths[i];
      }
    }
  }

  /// <summary>Gives PDFsharp a TrueType font from the system's font folders (DejaVu Sans on Linux, Arial on Windows).</summary>
  public class FileFontResolver : IFontResolver
  {
    public const string Family = "TableFont";
    private static readonly string[] Regular = { "DejaVuSans.ttf", "arial.ttf", "LiberationSans-Regular.ttf" };
    private static readonly string[] Bold = { "DejaVuSans-Bold.ttf", "arialbd.ttf", "LiberationSans-Bold.ttf" };

    internal static void Register()
    {
      if (GlobalFontSettings.FontResolver == null) GlobalFontSettings.FontResolver = new FileFontResolver();
    }

    public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
    {
      return new FontResolverInfo(isBold ? "TableFont-Bold" : "TableFont-Regular");
    }

    public byte[] GetFont(string faceName)
    {
      var names = faceName.EndsWith("-Bold") ? Bold : Regular;
      var folders = new[] { "/usr/share/fonts", "/usr/local/share/fonts", Environment.GetFolderPath(Environment.SpecialFolder.Fonts) };
      foreach (var name in names)
        foreach (var folder in folders.Where(f => !string.IsNullOrEmpty(f) && Directory.Exists(f)))
        {
          var file = Directory.GetFiles(folder, name, SearchOption.AllDirectories).FirstOrDefault();
          if (file != null) return File.ReadAllBytes(file);
        }
      // The fonts come from files in the system font folders here. When none of the listed names
      // is found, the PDF export fails with this exception.
      throw new FileNotFoundException("No TrueType font found for PDF export (install fonts-dejavu-core).");
    }
  }
}
