/*
 * File export through ExportingForm, as Exporter calls it (CSV, XLS, XLSX, PDF; each file read back), and the
 * conversion of filter text to DataView RowFilter text through DataFilterParser.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using NPOI.SS.UserModel;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Exporting;
using Xunit;

namespace TrueLastLogon.Tests
{
  /// <summary>
  /// Each test exports or filters a fresh three-row view built from the shared Columns list and
  /// sorted by account name, then checks it against Header and FirstRow. Any change to column
  /// captions or display formatting must therefore be mirrored in those two members. Export writes
  /// to a uniquely named file in the temp folder and returns its path so the test can read it back.
  /// </summary>
  public class ExportTests
  {
    private static readonly List<Column> Columns = new List<Column>
    {
      new StringColumn { ID = "sAMAccountName", HeaderText = "Account" },
      new DateColumn { ID = "lastLogon", HeaderText = "Last Logon" },
      new FlagColumn { ID = "disabled", HeaderText = "Disabled" }
    };

    private static readonly string[] Header = { "Account", "Last Logon", "Disabled" };

    private static DataView Data()
    {
      var table = new DataTable();
      // Each table column takes its Column's ID and DataType, so every row must supply values in
      // this order: a string, a DateTime and a bool.
      foreach (var column in Columns) table.Columns.Add(column.ID, column.DataType);
      table.Rows.Add("jsmith", new DateTime(2024, 3, 5, 10, 30, 0), true);
      table.Rows.Add("Doe, Jane", new DateTime(2023, 12, 24), false);
      table.Rows.Add("old", new DateTime(2020, 1, 2), false);
      // Sorting puts "Doe, Jane" before "jsmith" and "old", which is why FirstRow and row 2 expect
      // them in that order.
      return new DataView(table) { Sort = "sAMAccountName" };
    }

    /// <summary>The first data row as shown: sorted first, date in the long date pattern, flag as text.</summary>
    private static string[] FirstRow => new[]
    {
      "Doe, Jane",
      new DateTime(2023, 12, 24).ToString(Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongDatePattern),
      "False"
    };

    private static string Export(FileExportInfo info, string extension)
    {
      var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
      new ExportingForm().ExportToFile(file, Data(), Columns, info);
      return file;
    }

    [Fact]
    public void CsvHasCaptionsAndDisplayTextInTheGivenEncoding()
    {
      var file = Export(new CSVExportInfo { Encoding = FileEncoding.Unicode }, ".csv");
      var lines = File.ReadAllLines(file, Encoding.Unicode);
      // Encoding.Unicode is UTF-16 little-endian, whose byte-order mark is FF FE.
      Assert.Equal(new byte[] { 0xFF, 0xFE }, File.ReadAllBytes(file).Take(2));
      // The header plus three data rows gives four lines.
      Assert.Equal(4, lines.Length);
      Assert.Equal(string.Join(",", Header), lines[0]);
      // Only fields that contain a comma are quoted, so "Doe, Jane" is wrapped in quotes and the
      // other two fields stay bare.
      Assert.Equal(string.Join(",", FirstRow.Select(t => t.Contains(",") ? "\"" + t + "\"" : t)), lines[1]);
    }

    [Theory]
    [InlineData(".xls")]
    [InlineData(".xlsx")]
    public void ExcelHasCaptionsAndDisplayText(string extension)
    {
      var file = Export(extension == ".xls" ? (FileExportInfo)new XLSExportInfo() : new XLSXExportInfo(), extension);
      using (var stream = File.OpenRead(file))
      {
        var sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
        // StringCellValue requires text cells, so dates and flags must be written as their display
        // text, not as numeric or boolean cells.
        Func<int, string[]> row = r => Enumerable.Range(0, 3).Select(c => sheet.GetRow(r).GetCell(c).StringCellValue).ToArray();
        // LastRowNum is zero-based, so 3 means the header plus three rows.
        Assert.Equal(3, sheet.LastRowNum);
        Assert.Equal(Header, row(0));
        Assert.Equal(FirstRow, row(1));
        Assert.Equal("jsmith", row(2)[0]);
      }
    }

    [Fact]
    public void PdfHasTheTable()
    {
      var file = Export(new PDFExportInfo(), ".pdf");
      // The "-" argument makes pdftotext write the text to standard output, and the quotes keep a
      // temp path with spaces intact.
      var pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + file + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
      // Reading all output before WaitForExit stops a full pipe buffer from stalling the child
      // process.
      var text = pdftotext.StandardOutput.ReadToEnd();
      pdftotext.WaitForExit();
      foreach (var expected in Header.Concat(FirstRow).Concat(new[] { "jsmith", "old" }))
        Assert.Contains(expected, text);
    }

    [Fact]
    public void FilterTextBecomesRowFilterInAnyCulture()
    {
      var culture = Thread.CurrentThread.CurrentCulture;
      // German uses comma decimals and a day-first date order, so a passing test shows the
      // parser's output does not follow the current culture.
      Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
      try
      {
        var view = Data();
        // And binds tighter than Or: jsmith passes the date test, Doe passes the name-and-flag
        // test, and old passes neither.
        view.RowFilter = DataFilterParser.GetDataViewFilterExpression(
          "[lastLogon] >= #2024-01-01# Or [sAMAccountName] = 'Doe, Jane' And [disabled] = False");
        Assert.Equal(new[] { "Doe, Jane", "jsmith" }, view.Cast<DataRowView>().Select(r => (string)r["sAMAccountName"]));
        // Incomplete input comes back unchanged.
        Assert.Equal("[x] =", DataFilterParser.GetDataViewFilterExpression("[x] ="));
      }
      finally
      {
        Thread.CurrentThread.CurrentCulture = culture;
      }
    }
  }
}
