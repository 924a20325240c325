// Stand-in for DevExpress.XtraPrinting: PrintingSystem (holds the document its links create and exports it to CSV,
// XLS, XLSX and PDF), PrintableComponentLink (renders a grid's visible columns and rows into that document), and the
// export options the code sets. The document is a PrintedTable: captions, widths, cell values and display texts.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting.Export;
using DevExpress.XtraPrinting.Export.Pdf;
using DevExpress.XtraPrinting.Links;

namespace DevExpress.XtraPrinting
{
  /// <summary>A created document: one table with a header row.</summary>
  public partial class PrintedTable
  {
    public List<string> Captions { get; } = new List<string>();
    public List<int> Widths { get; } = new List<int>();
    public List<object[]> Values { get; } = new List<object[]>();
    public List<string[]> Texts { get; } = new List<string[]>();
    public bool Landscape { get; set; }
  }

  public partial class PrintingSystemBase : Component, ISupportInitialize
  {
    public void BeginInit() { }
    public void EndInit() { }
  }

  public partial class PrintingSystem : PrintingSystemBase
  {
    public PrintingSystem() { Links = new LinkCollection(this); }
    public PrintingSystem(IContainer container) : this() { container?.Add(this); }

    public LinkCollection Links { get; }
    public ExportOptions ExportOptions { get; } = new ExportOptions();

    /// <summary>The document the last CreateDocument made (made from the first link when asked for before that).</summary>
    public PrintedTable Document
    {
      get
      {
        if (_document == null && Links.Count > 0) ((PrintableComponentLink)Links[0]).CreateDocument();
        return _document ?? new PrintedTable();
      }
      internal set { _document = value; }
    }
    private PrintedTable _document;

    public void ExportToCsv(string filePath) { TableExporter.WriteCsv(Document, filePath, ExportOptions.Csv); }
    public void ExportToXls(string filePath) { TableExporter.WriteExcel(Document, filePath, false); }
    /// <summary>
    /// The options argument is ignored in this stub. In the library, XLS export applies the options
    /// it is given.
    /// </summary>
    public void ExportToXls(string filePath, XlsExportOptions options) { ExportToXls(filePath); }
    public void ExportToXlsx(string filePath) { TableExporter.WriteExcel(Document, filePath, true); }
    public void ExportToPdf(string filePath) { PdfTableWriter.Write(Document, filePath); }
  }

  public partial class ExportOptions
  {
    public CsvExportOptions Csv { get; } = new CsvExportOptions();
  }

  public partial class CsvExportOptions
  {
    public Encoding Encoding { get; set; } = Encoding.UTF8;
    public string Separator { get; set; } = ",";
  }

  public partial class XlsExportOptions
  {
    public bool Suppress256ColumnsWarning { get; set; }
  }

  public partial class PrintableComponentLink : Component
  {
    private PrintingSystem _printingSystem;

    public PrintableComponentLink() { }
    public PrintableComponentLink(IContainer container) { container?.Add(this); }
    public PrintableComponentLink(PrintingSystem printingSystem) { PrintingSystem = printingSystem; }

    public IComponent Component { get; set; }
    public ImageCollection ImageCollection { get; } = new ImageCollection();
    public bool Landscape { get; set; }

    public PrintingSystem PrintingSystem
    {
      get => _printingSystem;
      set
      {
        _printingSystem = value;
        if (value != null && !value.Links.Contains(this)) value.Links.Add(this);
      }
    }

    public PrintingSystemBase PrintingSystemBase { get => PrintingSystem; set => PrintingSystem = value as PrintingSystem; }

    /// <summary>Renders the component (a GridControl's main view) into the printing system's document.</summary>
    public void CreateDocument()
    {
      var table = new PrintedTable { Landscape = Landscape };
      // Only a GridControl's column view is rendered here. Its visible columns and rows go out as
      // captions, values and plain display texts, and everything else is left to the partial hook.
      // The library renders a printable component with its own layout and appearance.
      var view = (Component as GridControl)?.MainView as ColumnView;
      if (view != null)
      {
        var columns = view.VisibleColumns;
        foreach (var column in columns)
        {
          table.Captions.Add(column.Caption ?? string.Empty);
          table.Widths.Add(column.Width);
        }
        // Rows are taken flat, in the view's handle order. There are no group rows, summaries or
        // page layout as in the library's printed grid.
        foreach (var rowHandle in view.GetPrintRowHandles())
        {
          var values = new object[columns.Count];
          var texts = new string[columns.Count];
          for (var i = 0; i < columns.Count; i++)
          {
            values[i] = view.GetRowCellValue(rowHandle, columns[i]);
            texts[i] = view.GetRowCellDisplayText(rowHandle, columns[i]);
          }
          table.Values.Add(values);
          table.Texts.Add(texts);
        }
      }
      CreateOtherDocument(table);
      PrintingSystem.Document = table;
    }

    /// <summary>Hook for components other than a grid.</summary>
    partial void CreateOtherDocument(PrintedTable table);
  }
}

namespace DevExpress.XtraPrinting.Links
{
  /// <summary>The links of a printing system.</summary>
  public partial class LinkCollection : System.Collections.ObjectModel.Collection<object>
  {
    private readonly PrintingSystem _printingSystem;

    public LinkCollection(PrintingSystem printingSystem) { _printingSystem = printingSystem; }

    public void AddRange(object[] links) { foreach (var link in links) if (!Contains(link)) Add(link); }

    protected override void InsertItem(int index, object item)
    {
      base.InsertItem(index, item);
      var link = item as PrintableComponentLink;
      if (link != null && link.PrintingSystem == null) link.PrintingSystem = _printingSystem;
    }
  }
}
