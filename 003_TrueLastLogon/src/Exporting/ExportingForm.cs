/*
 * Writes a DataView to a CSV, XLS, XLSX or PDF file by binding it to a hidden grid and rendering
 * that grid through the printable component link. Each ExportToFile call first rebuilds the grid
 * columns, from Column metadata or from plain field names. It then binds the data and forces
 * checkbox columns to export as text. Finally it picks the exporter by the runtime type of the
 * export info. Column order, captions and display formats in the file come only from the grid
 * columns built here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using TrueLastLogon.ActiveDirectory.Columns;

namespace TrueLastLogon.Exporting
{
  /// <summary>
  /// A form which can be used to export a table to a file.
  /// </summary>
  partial class ExportingForm : DevExpress.XtraEditors.XtraForm
  {
    public ExportingForm()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Exports a table to a file.
    /// </summary>
    /// <param name="filePath">The full path of the file.</param>
    /// <param name="dataView">The table with the data to export.</param>
    /// <param name="columns">List of columns in the table to export</param>
    /// <param name="fileExportInfo">Information about the file, as file type, orientation, etc.</param>
    public void ExportToFile(string filePath, DataView dataView, List<Column> columns, FileExportInfo fileExportInfo)
    {
      // Columns are rebuilt before binding; the grid does not create columns on its own, so only
      // the listed columns are exported, in list order.
      UpdateGridColumns(columns);
      gridControl.DataSource = dataView;

      // Checkbox editors are made to show and export their display text, so a cell exports as the
      // words True or False.
      foreach(GridColumn gridCol in gvResults.Columns)
      {
        if(gridCol.RealColumnEdit is RepositoryItemCheckEdit)
        {
          var rCheckEdit = (RepositoryItemCheckEdit)gridCol.RealColumnEdit;
          rCheckEdit.DisplayValueChecked = bool.TrueString;
          rCheckEdit.DisplayValueUnchecked = bool.FalseString;

          gridCol.RealColumnEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
        }
      }

      // A null fileExportInfo matches no branch, and the GetType call in the final else then
      // throws NullReferenceException.
      if (fileExportInfo is CSVExportInfo)
      {
        var encoding = GetEncodingObject(((CSVExportInfo)fileExportInfo).Encoding);
        // The encoding is stored on the printing system this form keeps, so it stays set for later
        // CSV exports from the same form.
        printableComponentLinkGrid.PrintingSystem.ExportOptions.Csv.Encoding = encoding;
        // CreateDocument renders the grid as it is bound now; it must run after the columns and
        // data source are set and before the export call.
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToCsv(filePath);
      }
      else if (fileExportInfo is XLSExportInfo)
      {
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToXls(filePath);
      }
      else if (fileExportInfo is XLSXExportInfo)
      {
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToXlsx(filePath);
      }
      else if (fileExportInfo is PDFExportInfo)
      {
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToPdf(filePath);
      }
      else
      {
        throw new NotSupportedException(string.Format("Export info of type {0} is not supported", fileExportInfo.GetType()));
      }
    }

    /// <summary>
    /// Exports a table to a file.
    /// </summary>
    /// <param name="filePath">The full path of the file.</param>
    /// <param name="dataView">The table with the data to export.</param>
    /// <param name="columns">List of columns in the table to export</param>
    /// <param name="fileExportInfo">Information about the file, as file type, orientation, etc.</param>
    public void ExportToFile(string filePath, DataView dataView, List<String> columns, FileExportInfo fileExportInfo)
    {
      // Works the same way as the other overload, except that each string serves as both field
      // name and caption.
      UpdateGridColumns(columns);
      gridControl.DataSource = dataView;

      foreach (GridColumn gridCol in gvResults.Columns)
      {
        if (gridCol.RealColumnEdit is RepositoryItemCheckEdit)
        {
          var rCheckEdit = (RepositoryItemCheckEdit)gridCol.RealColumnEdit;
          rCheckEdit.DisplayValueChecked = bool.TrueString;
          rCheckEdit.DisplayValueUnchecked = bool.FalseString;

          gridCol.RealColumnEdit.ExportMode = DevExpress.XtraEditors.Repository.ExportMode.DisplayText;
        }
      }

      if (fileExportInfo is CSVExportInfo)
      {
        var encoding = GetEncodingObject(((CSVExportInfo)fileExportInfo).Encoding);
        printableComponentLinkGrid.PrintingSystem.ExportOptions.Csv.Encoding = encoding;
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToCsv(filePath);
      }
      else if (fileExportInfo is XLSExportInfo)
      {
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToXls(filePath);
      }
      else if (fileExportInfo is XLSXExportInfo)
      {
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToXlsx(filePath);
      }
      else if (fileExportInfo is PDFExportInfo)
      {
        printableComponentLinkGrid.CreateDocument();
        printableComponentLinkGrid.PrintingSystem.ExportToPdf(filePath);
      }
      else
      {
        throw new NotSupportedException(string.Format("Export info of type {0} is not supported", fileExportInfo.GetType()));
      }
    }

    /// <summary>
    /// Each field name becomes its own caption, with a fixed width of 160 and a visible index equal
    /// to its list position.
    /// </summary>
    private void UpdateGridColumns(IList<string> columns)
    {
      gvResults.Columns.Clear();

      for (var columnIndex = 0; columnIndex < columns.Count; columnIndex++)
      {
        var column = columns[columnIndex];
        var resultsColumn = new GridColumn
        {
          Caption = column,
          FieldName = column,
          Visible = true,
          Width = 160,
          VisibleIndex = columnIndex
        };

        gvResults.Columns.Add(resultsColumn);
      }
    }

    private void UpdateGridColumns(IList<Column> columns)
    {
      gvResults.Columns.Clear();

      for (var columnIndex = 0; columnIndex < columns.Count; columnIndex++)
      {
        var column = columns[columnIndex];
        var resultsColumn = new GridColumn();

        resultsColumn.Caption = column.HeaderText;
        resultsColumn.FieldName = column.ID;
        resultsColumn.Visible = true;
        resultsColumn.Width = 160;
        resultsColumn.VisibleIndex = columnIndex;

        // DateTime columns use the UI culture's long date pattern, for example "dddd, MMMM d,
        // yyyy" under en-US, so times of day do not appear.
        if (column.DataType == typeof(DateTime))
        {
          resultsColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
          resultsColumn.DisplayFormat.FormatString = Thread.CurrentThread.CurrentUICulture.DateTimeFormat.LongDatePattern;
        }

        gvResults.Columns.Add(resultsColumn);
      }
    }

    /// <summary>
    /// Maps the CSV encoding choice to a framework Encoding; any other value throws
    /// NotSupportedException.
    /// </summary>
    private static Encoding GetEncodingObject(FileEncoding fileEncoding)
    {
      switch (fileEncoding)
      {
        case FileEncoding.ASCII:
          return Encoding.ASCII;

        case FileEncoding.Unicode:
          return Encoding.Unicode;

        case FileEncoding.UTF8:
          return Encoding.UTF8;

        default:
          throw new NotSupportedException();
      }
    }
  }
}
