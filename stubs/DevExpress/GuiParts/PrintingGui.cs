// Stand-in for the GUI side of DevExpress.XtraPrinting: printing a link's document (PrintDlg: a PrintDialog, then
// the table drawn page by page on a PrintDocument) and the print preview (LinkPrintTool: a PrintPreviewControl in a
// form with Print and Close buttons); the preview commands the code hides are remembered only.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;

namespace DevExpress.XtraPrinting
{
  public enum PrintingSystemCommand { None, Background, Footer, Header, WatermarkText, Watermark, PageSetup, Print, PrintDirect, ExportFile, SendFile }
  public enum CommandVisibility { None, Toolbar, Menu, All }

  public partial class PrintingSystem
  {
    private readonly Dictionary<PrintingSystemCommand, CommandVisibility> _commands = new Dictionary<PrintingSystemCommand, CommandVisibility>();

    /// <summary>
    /// The visibility is only stored here, and nothing in this file reads it; in DevExpress,
    /// SetCommandVisibility shows or hides that command in the print preview's toolbar and menu.
    /// </summary>
    public void SetCommandVisibility(PrintingSystemCommand command, CommandVisibility visibility) { _commands[command] = visibility; }
  }

  public partial class PrintableComponentLink
  {
    /// <summary>Prints the component after the user picks a printer.</summary>
    public void PrintDlg()
    {
      // The created document is printed here as a plain table in Arial 8 with 50-hundredth-inch
      // margins, not with the page layout and styles that DevExpress gives the link's document.
      CreateDocument();
      try
      {
        using (var document = new TablePrintDocument(PrintingSystem.Document))
        using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
          if (dialog.ShowDialog() == DialogResult.OK) document.Print();
      }
      catch (Exception e) when (e is InvalidPrinterException || e is InvalidOperationException || e is System.ComponentModel.Win32Exception)
      {
        MessageBox.Show(e.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
  }

  /// <summary>Draws a printed table: a header row repeated on each page, then the rows, columns scaled to the page width.</summary>
  public class TablePrintDocument : PrintDocument
  {
    private readonly PrintedTable _table;
    private int _nextRow;


    public TablePrintDocument(PrintedTable table)
    {
      _table = table;
      DefaultPageSettings.Landscape = table.Landscape;
      DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
    }

    protected override void OnBeginPrint(PrintEventArgs e) { _nextRow = 0; base.OnBeginPrint(e); }

    protected override void OnPrintPage(PrintPageEventArgs e)
    {
      base.OnPrintPage(e);
      e.HasMorePages = DrawPage(e.Graphics, e.MarginBounds, _table, ref _nextRow);
    }

    /// <summary>Draws one page from row nextRow on; true while rows are left for further pages.</summary>
    internal static bool DrawPage(Graphics g, Rectangle bounds, PrintedTable table, ref int nextRow)
    {
      using (var font = new Font("Arial", 8f))
      using (var bold = new Font("Arial", 8f, FontStyle.Bold))
      {
        var widths = table.Widths.Count == table.Captions.Count && table.Widths.Sum() > 0 ? table.Widths : table.Captions.Select(c => 100).ToList();
        var scale = (float)bounds.Width / Math.Max(1, widths.Sum());
        var lineHeight = (int)Math.Ceiling(font.GetHeight(g)) + 4;
        var y = bounds.Top;
        DrawRow(g, bold, table.Captions.ToArray(), widths, scale, bounds.Left, y, lineHeight, true);
        y += lineHeight;
        while (nextRow < table.Texts.Count && y + lineHeight <= bounds.Bottom)
        {
          DrawRow(g, font, table.Texts[nextRow], widths, scale, bounds.Left, y, lineHeight, false);
          y += lineHeight;
          nextRow++;
        }
      }
      return nextRow < table.Texts.Count;
    }

    private static void DrawRow(Graphics g, Font font, string[] texts, IList<int> widths, float scale, int left, int top, int height, bool header)
    {
      var x = (float)left;
      for (var i = 0; i < texts.Length && i < widths.Count; i++)
      {
        var cell = new RectangleF(x, top, widths[i] * scale, height);
        if (header) g.FillRectangle(Brushes.Gainsboro, cell);
        g.DrawRectangle(Pens.Gray, cell.X, cell.Y, cell.Width, cell.Height);
        using (var format = new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap, LineAlignment = StringAlignment.Center })
          g.DrawString(texts[i] ?? string.Empty, font, Brushes.Black, new RectangleF(cell.X + 2, cell.Y, cell.Width - 4, cell.Height), format);
        x += cell.Width;
      }
    }
  }

  /// <summary>The print preview of a link: the pages drawn on A4 bitmaps (so it works without a printer), with Print and Close.</summary>
  public class LinkPrintTool : IDisposable
  {
    private readonly PrintableComponentLink _link;
    private readonly FlowLayoutPanel _pages = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };

    public LinkPrintTool(PrintableComponentLink link)
    {
      _link = link;
      var form = new Form { Text = "Print Preview", Size = new Size(900, 700), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
      var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
      strip.Items.Add("Print...", null, (s, e) => Print(form));
      strip.Items.Add("Close", null, (s, e) => form.Close());
      form.Controls.Add(_pages);
      form.Controls.Add(strip);
      PreviewRibbonForm = form;
    }

    public Form PreviewRibbonForm { get; }

    /// <summary>
    /// The look-and-feel argument is ignored and the plain preview form opens, unlike DevExpress,
    /// which opens a ribbon preview form painted with that look and feel.
    /// </summary>
    public void ShowRibbonPreviewDialog(UserLookAndFeel lookAndFeel) { ShowPreviewDialog(); }

    public void ShowPreviewDialog()
    {
      _link.CreateDocument();
      var table = _link.PrintingSystem.Document;
      var size = table.Landscape ? new Size(1169, 827) : new Size(827, 1169);
      var next = 0;
      bool more;
      do
      {
        var page = new Bitmap(size.Width, size.Height);
        using (var g = Graphics.FromImage(page))
        {
          g.Clear(Color.White);
          more = TablePrintDocument.DrawPage(g, new Rectangle(50, 50, size.Width - 100, size.Height - 100), table, ref next);
        }
        _pages.Controls.Add(new PictureBox { Image = page, Size = size, Margin = new Padding(12) });
      } while (more);
      PreviewRibbonForm.ShowDialog();
    }

    private void Print(IWin32Window owner)
    {
      try
      {
        using (var document = new TablePrintDocument(_link.PrintingSystem.Document))
        using (var dialog = new PrintDialog { Document = document, UseEXDialog = true })
          if (dialog.ShowDialog(owner) == DialogResult.OK) document.Print();
      }
      catch (Exception e) when (e is InvalidPrinterException || e is InvalidOperationException || e is System.ComponentModel.Win32Exception)
      {
        MessageBox.Show(owner, e.Message, "Print", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    public void Dispose()
    {
      foreach (PictureBox box in _pages.Controls) box.Image?.Dispose();
      PreviewRibbonForm.Dispose();
    }
  }
}
