/*
 * The main window's jobs on the rows of a query over a temporary copy of the sample forest (TLL_DIRECTORY_PATH),
 * its reports and a failed query, driven through its ribbon items as a user clicks them; message boxes are answered Yes/OK and the save dialog
 * is given a file name, as a user would.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using Xunit;

namespace TrueLastLogon.Tests
{
  public class GuiActionsTests : IDisposable
  {
    private const string AliceDN = "CN=Alice Smith,OU=Staff,DC=corp,DC=local";
    private readonly SampleForest _forest = new SampleForest();
    private readonly List<string> _messageCaptions = new List<string>();
    private readonly System.Windows.Forms.Timer _answerer = new System.Windows.Forms.Timer { Interval = 100 };
    private readonly FrmMain _form;
    private string _saveAs;
    private Form _answered;

    public GuiActionsTests()
    {
      var columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml"));
      var args = CommandLineArgs.Parse(new[] { "TrueLastLogon.exe", "/DOMAIN:corp.local", "/DC:dc1.corp.local,dc2.corp.local", "/OU:OU=Staff,DC=corp,DC=local" });
      _form = new FrmMain(args, columnsSettings);
      _answerer.Tick += (s, e) => Answer();
      _answerer.Start();
      _form.Show();
      Application.DoEvents();
    }

    public void Dispose()
    {
      _answerer.Dispose();
      _form.Close();
      _form.Dispose();
      _forest.Dispose();
    }

    /// <summary>Answers the topmost dialog: a message box with its Yes or OK button, a save dialog with the file name to
    /// save as. The click is posted, so that dialogs its click opens are answered too.</summary>
    private void Answer()
    {
      Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != _form && f.Visible);
      if (dialog == null || dialog == _answered) return;
      var buttons = AllControls(dialog).OfType<Button>().ToList();
      var fileName = AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
      Button button;
      if (fileName != null)
      {
        if (_saveAs == null) return;
        fileName.Text = _saveAs;
        _saveAs = null;
        button = buttons.First(b => b.Text.Replace("&", "") == "Save");
      }
      else
      {
        button = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "Yes") ?? buttons.FirstOrDefault(b => b.Text.Replace("&", "") == "OK");
        if (button == null) return;
        _messageCaptions.Add(dialog.Text);
      }
      _answered = dialog;
      dialog.BeginInvoke((MethodInvoker)button.PerformClick);
    }

    private static IEnumerable<Control> AllControls(Control parent)
    {
      return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
    }

    private static void WaitFor(Func<bool> done)
    {
      var clock = Stopwatch.StartNew();
      while (!done() && clock.Elapsed < TimeSpan.FromSeconds(60))
      {
        Application.DoEvents();
        Thread.Sleep(20);
      }
      Assert.True(done());
    }

    private BarItem Item(string name)
    {
      return _form.Ribbon.Items.Cast<BarItem>().First(i => i.Name == name);
    }

    private GridView ResultsView
    {
      get { return (GridView)AllControls(_form).OfType<GridControl>().First(g => g.Name == "gcResults").MainView; }
    }

    /// <summary>Starts the query of the command line and waits for its rows.</summary>
    private GridView Query()
    {
      Item("btnStart").PerformClick();
      WaitFor(() => ResultsView.DataRowCount > 0 && Item("btnStart").Enabled);
      return ResultsView;
    }

    private int RowOf(GridView view, string samAccountName)
    {
      return Enumerable.Range(0, view.DataRowCount).First(h => Convert.ToString(view.GetDataRow(h)["sAMAccountName"]) == samAccountName);
    }

    [Fact]
    public void DisableRunsOnTheSelectedRowThroughItsWorkerAndRefreshesTheRow()
    {
      GridView view = Query();
      int alice = RowOf(view, "alice");
      DataRow row = view.GetDataRow(alice);
      Assert.Equal(false, row["disabled"]);

      view.FocusedRowHandle = alice;
      view.ClearSelection();
      view.SelectRow(alice);
      Item("btnDisable").PerformClick();
      WaitFor(() => _messageCaptions.Count == 2 && Item("btnDisable").Enabled);

      Assert.Equal(new[] { "Confirmation", "Information" }, _messageCaptions);
      var record = File.ReadAllText(Path.Combine(_forest.Folder, "dc1.corp.local.ldif")).Split(new[] { "\n\n" }, StringSplitOptions.None)
        .Select(r => r.Split('\n')).First(r => r[0] == "dn: " + AliceDN);
      Assert.Contains("userAccountControl: 514", record);
      Assert.Equal(true, row["disabled"]);
    }

    [Fact]
    public void EnableRefreshesEachRowWithTheDCOfItsOwnLogon()
    {
      GridView view = Query();
      view.ClearSelection();
      view.SelectRow(RowOf(view, "alice")); // last logon on dc2
      view.SelectRow(RowOf(view, "bob")); // on dc1 only
      Item("btnEnable").PerformClick();
      WaitFor(() => _messageCaptions.Count == 2 && Item("btnEnable").Enabled);

      Assert.Equal(false, view.GetDataRow(RowOf(view, "bob"))["disabled"]);
      Assert.Equal("dc1.corp.local", view.GetDataRow(RowOf(view, "bob"))["lastAuthenticatedDC"]);
    }

    [Fact]
    public void AFailedQueryLeavesErrorInTheStatusBar()
    {
      Query();
      AllControls(_form).OfType<ComboBoxEdit>().Single(c => c.Name == "cbOUs").EditValue = "OU=Nowhere,DC=corp,DC=local";
      Item("btnStart").PerformClick();
      WaitFor(() => _messageCaptions.Count == 1 && Item("btnStart").Enabled);

      Assert.Equal("Error", _messageCaptions.Single());
      Assert.Equal("Error", Item("lblStatus").Caption);
    }

    private ToolStripDropDownItem ShownMenuButton(string text)
    {
      return AllControls(_form).OfType<ToolStrip>().SelectMany(s => s.Items.OfType<ToolStripDropDownItem>()).First(b => b.Text == text && b.Visible);
    }

    /// <summary>Clicks an item of a CSV menu, saving to the file name given.</summary>
    private string[] ExportCsv(ToolStripDropDownItem csvButton, string item, string fileName)
    {
      // Mono's file dialogs open where the last one saved: put that back for the tests after this one
      var dialogConfig = typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig");
      object lastFolder = dialogConfig.GetMethod("GetValue").Invoke(null, new object[] { "FileDialog", "LastFolder" });
      try
      {
        csvButton.ShowDropDown();
        _saveAs = Path.Combine(_forest.Folder, fileName);
        csvButton.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == item).PerformClick();
        csvButton.HideDropDown();
        WaitFor(() => File.Exists(Path.Combine(_forest.Folder, fileName)));
      }
      finally
      {
        if (lastFolder != null) dialogConfig.GetMethod("SetValue").Invoke(null, new[] { "FileDialog", "LastFolder", lastFolder });
        else dialogConfig.GetMethod("RemoveClassValue").Invoke(null, new object[] { "FileDialog", "LastFolder" });
      }
      return File.ReadAllLines(Path.Combine(_forest.Folder, fileName));
    }

    [Fact]
    public void CsvExportOfAllRowsFromTheExportMenu()
    {
      Query();
      _form.Ribbon.SelectedPage = _form.Ribbon.Pages.Cast<RibbonPage>().First(p => p.Text == "Export");
      Application.DoEvents();
      string[] lines = ExportCsv(ShownMenuButton("CSV"), "Export All Rows", "results.csv");
      Assert.Equal("Account Name,Name,Last Logon,Last Authenticated DC,Logon Count,Disabled,Locked Out,Password Expires In", lines[0]);
      Assert.Equal(11, lines.Length);
      Assert.StartsWith("alice,Alice Smith,", lines[1]);
    }

    [Fact]
    public void AllUsersReportFillsATabOfItsOwn()
    {
      Query(); // its selected row enables Export Selected Rows
      Thread.Sleep(1000); // the reports file is read on a worker at load
      Application.DoEvents();
      Item("biAllUsers").PerformClick();

      var tabControl = AllControls(_form).OfType<XtraTabControl>().First();
      WaitFor(() => tabControl.TabPages.Cast<XtraTabPage>().Any(p => p.Name == "tabPageAllUsers") && Item("btnStart").Enabled);

      XtraTabPage page = tabControl.TabPages.Cast<XtraTabPage>().Single(p => p.Name == "tabPageAllUsers");
      Assert.Equal("All Users", page.Text);
      Assert.Same(page, tabControl.SelectedTabPage);
      var view = (GridView)page.Controls.OfType<GridControl>().Single().MainView;
      Assert.Equal(10, view.DataRowCount);
      Assert.Equal(AliceDN, view.GetDataRow(RowOf(view, "alice"))["distinguishedName"]);
      Assert.False(view.Columns.ColumnByFieldName("distinguishedName").Visible);

      view.ClearSelection();
      view.SelectRow(RowOf(view, "carol"));
      ToolStripDropDownItem export = ShownMenuButton("Export"); // the Query page's menu, which keeps the report's tab
      export.ShowDropDown();
      string[] lines = ExportCsv(export.DropDownItems.OfType<ToolStripDropDownItem>().First(i => i.Text == "CSV"), "Export Selected Rows", "selected.csv");
      export.HideDropDown();
      Assert.Equal(2, lines.Length);
      Assert.Contains(",carol,Carol White,", lines[1]);
    }

    [Fact]
    public void PasswordExpiringIn14DaysReportKeepsOnlyItsUsers()
    {
      Thread.Sleep(1000);
      Application.DoEvents();
      Item("biUsersWithPassExpireIn14Days").PerformClick();

      var tabControl = AllControls(_form).OfType<XtraTabControl>().First();
      Func<XtraTabPage> page = () => tabControl.TabPages.Cast<XtraTabPage>().SingleOrDefault(p => p.Name == "tabPageUsersWithPassExpireIn14Days");
      WaitFor(() => page() != null && Item("btnStart").Enabled);

      // grace's password expires within 4 days; the others' in 26 days or more, or never, or it has expired
      var view = (GridView)page().Controls.OfType<GridControl>().Single().MainView;
      Assert.Equal("grace", view.GetDataRow(0)["sAMAccountName"]);
      Assert.Equal(1, view.DataRowCount);
    }
  }
}
