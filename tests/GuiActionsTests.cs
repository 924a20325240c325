/*
 * The main window's jobs on the rows of a query over a temporary copy of the sample forest (TLL_DIRECTORY_PATH):
 * each account action through its worker (disable; enable, delete, move, add to and remove from a group, remove from
 * all groups, set the expiry date, each seen in dc1's LDIF file and in the refreshed row), the CSV and database
 * exports (into the SQL Server stand-in), the print preview of a report's tab, and its reports, driven through its
 * ribbon items as a user clicks them; message boxes are answered Yes/OK, the save dialog is given a file
 * name, and the action and export dialogs are filled and sent with OK, as a user would.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DevExpress.XtraTab;
using TrueLastLogon.ActiveDirectory.Columns;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Dialogs;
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
    /// <summary>What the test types into a dialog of a type before Answer clicks its OK button.</summary>
    private readonly Dictionary<Type, Action<Form>> _fills = new Dictionary<Type, Action<Form>>();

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
    /// save as, a dialog the test fills (_fills) with its OK button once filled. The click is posted, so that dialogs
    /// its click opens are answered too.</summary>
    private void Answer()
    {
      Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != _form && f.Visible);
      if (dialog == null || dialog == _answered) return;
      var buttons = AllControls(dialog).OfType<Button>().ToList();
      var fileName = AllControls(dialog).OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
      Action<Form> fill;
      Button button;
      if (_fills.TryGetValue(dialog.GetType(), out fill))
      {
        fill(dialog);
        button = buttons.FirstOrDefault(b => b.Name == "btnOK");
        _answered = dialog;
        if (button == null) return; // the fill closes its dialog itself
      }
      else if (fileName != null)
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

    private static T Named<T>(Control parent, string name) where T : Control
    {
      return AllControls(parent).OfType<T>().First(c => c.Name == name);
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
      Assert.Contains("userAccountControl: 514", Record(AliceDN));
      Assert.Equal(true, row["disabled"]);
    }

    /// <summary>The lines of an object's record in the LDIF file of dc1, the DC the actions write to; null if it has none.</summary>
    private string[] Record(string dn)
    {
      return File.ReadAllText(Path.Combine(_forest.Folder, "dc1.corp.local.ldif")).Split(new[] { "\n\n" }, StringSplitOptions.None)
        .Select(r => r.Split('\n')).FirstOrDefault(r => r[0] == "dn: " + dn);
    }

    /// <summary>Runs an action on one row through its ribbon item, its dialog filled as _fills says, and returns the
    /// row's DataRow, refreshed by the action's worker.</summary>
    private DataRow Act(GridView view, string item, string samAccountName)
    {
      view.ClearSelection();
      view.SelectRow(RowOf(view, samAccountName));
      DataRow row = view.GetDataRow(RowOf(view, samAccountName));
      int answered = _messageCaptions.Count;
      Item(item).PerformClick();
      WaitFor(() => _messageCaptions.Count == answered + 2 && Item(item).Enabled);
      Assert.Equal(new[] { "Confirmation", "Information" }, _messageCaptions.Skip(answered));
      return row;
    }

    [Fact]
    public void EachOtherActionChangesTheDirectoryThroughItsWorkerAndRefreshesTheRow()
    {
      // the Account details preset shows each row's DN, expiry date and groups; Sales is queried too, to keep a moved row
      var presets = (BarEditItem)Item("beiPresets");
      presets.EditValue = ((RepositoryItemComboBox)presets.Edit).Items.OfType<PresetColumnList>().Single(p => p.ID == "Accounts");
      AllControls(_form).OfType<ComboBoxEdit>().Single(c => c.Name == "cbOUs").EditValue = "OU=Staff,DC=corp,DC=local;OU=Sales,DC=corp,DC=local";
      GridView view = Query();
      DateTime expiry = DateTime.Today.AddDays(30);
      _fills[typeof(MoveObjectsDialog)] = d => Named<TextEdit>(d, "txtDestinationOU").Text = "OU=Sales,DC=corp,DC=local";
      _fills[typeof(AddToGroupDialog)] = d => Named<TextEdit>(d, "txtGroupDN").Text = "CN=VPN Users,OU=Groups,DC=corp,DC=local";
      _fills[typeof(RemoveFromGroupDialog)] = d => Named<TextEdit>(d, "txtGroupDN").Text = "CN=IT Staff,OU=Groups,DC=corp,DC=local";
      _fills[typeof(ExpiryDateSelectorDialog)] = d => Named<DateEdit>(d, "deExpiryDate").DateTime = expiry;

      Assert.Equal(false, Act(view, "btnEnable", "bob")["$Disabled"]); // the row's hidden flag, beside the preset's columns
      Assert.Contains("userAccountControl: 512", Record("CN=Bob Jones,OU=Staff,DC=corp,DC=local"));

      Act(view, "btnDelete", "erin");
      Assert.Null(Record("CN=Erin Green,OU=Staff,DC=corp,DC=local"));
      Assert.Equal(9, view.DataRowCount);
      Assert.DoesNotContain("erin", Enumerable.Range(0, view.DataRowCount).Select(h => view.GetDataRow(h)["sAMAccountName"]));

      Assert.Equal("CN=Dave Brown,OU=Sales,DC=corp,DC=local", Act(view, "btnMove", "dave")["distinguishedName"]);
      Assert.NotNull(Record("CN=Dave Brown,OU=Sales,DC=corp,DC=local"));
      Assert.Null(Record("CN=Dave Brown,OU=Staff,DC=corp,DC=local"));

      Assert.Equal("VPN Users", Act(view, "btnAddToGroup", "heidi")["memberOf"]);
      Assert.Contains("member: CN=Heidi King,OU=Staff,DC=corp,DC=local", Record("CN=VPN Users,OU=Groups,DC=corp,DC=local"));

      Assert.Equal("", Convert.ToString(Act(view, "btnRemoveFromGroup", "carol")["memberOf"]));
      Assert.DoesNotContain("member: CN=Carol White,OU=Staff,DC=corp,DC=local", Record("CN=IT Staff,OU=Groups,DC=corp,DC=local"));

      Assert.Equal("Sales Team; VPN Users", view.GetDataRow(RowOf(view, "alice"))["memberOf"]);
      Assert.Equal("", Convert.ToString(Act(view, "btnRemoveFromAllGroups", "alice")["memberOf"]));
      Assert.DoesNotContain("member: " + AliceDN, File.ReadAllText(Path.Combine(_forest.Folder, "dc1.corp.local.ldif")));

      Assert.Equal(expiry, Act(view, "btnSetExpiryDate", "ivan")["accountExpires"]);
      Assert.Contains("accountExpires: " + expiry.ToFileTime(), Record("CN=Ivan Petrov,OU=Staff,DC=corp,DC=local"));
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
    public void DatabaseExportOfAllRowsFromTheExportMenuFillsTheTable()
    {
      GridView view = Query();
      string table = "GuiExport" + Guid.NewGuid().ToString("N").Substring(0, 8);
      bool testWhileBusy = true;
      _fills[typeof(DBExportOptionsDialog)] = d =>
      {
        Named<MemoEdit>(d, "txtConnectionString").Text = DatabaseExportTests.ConnectionString;
        Named<TextEdit>(d, "txtTableName").Text = table;
        var action = Named<ComboBoxEdit>(d, "ddlTableAction");
        action.SelectedItem = action.Properties.Items.Cast<object>().Single(i => i.ToString() == "Create");
        // an edit while the connection test runs leaves its button off
        Named<SimpleButton>(d, "btnTestConnection").PerformClick();
        Named<TextEdit>(d, "txtServer").Text += " ";
        testWhileBusy = Named<SimpleButton>(d, "btnTestConnection").Enabled;
      };
      _form.Ribbon.SelectedPage = _form.Ribbon.Pages.Cast<RibbonPage>().First(p => p.Text == "Export");
      Application.DoEvents();
      ToolStripDropDownItem database = ShownMenuButton("Database");
      database.ShowDropDown();
      database.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "Export All Rows").PerformClick();
      database.HideDropDown();
      try
      {
        WaitFor(() => Item("btnExportDatabase").Enabled && _messageCaptions.Contains("Info"));
        Assert.False(testWhileBusy);
        Assert.Equal(10, Convert.ToInt32(DatabaseExportTests.Scalar("SELECT COUNT(*) FROM [" + table + "]")));
        Assert.Equal(41, Convert.ToInt32(DatabaseExportTests.Scalar("SELECT [LogonCount] FROM [" + table + "] WHERE [AccountName] = 'dave'")));
      }
      finally
      {
        DatabaseExportTests.Scalar("DROP TABLE IF EXISTS [" + table + "]");
      }
    }

    [Fact]
    public void PrintPreviewShowsTheActiveTabsGridRowsOnItsPages()
    {
      Query();
      Thread.Sleep(1000); // the reports file is read on a worker at load
      Application.DoEvents();
      Item("biUsersWithPassExpireIn14Days").PerformClick();
      var tabControl = AllControls(_form).OfType<XtraTabControl>().First();
      WaitFor(() => tabControl.SelectedTabPage.Name == "tabPageUsersWithPassExpireIn14Days" && Item("btnStart").Enabled);
      var report = (GridView)tabControl.SelectedTabPage.Controls.OfType<GridControl>().Single().MainView;

      Form preview = null;
      _fills[typeof(Form)] = f =>
      {
        preview = f;
        f.BeginInvoke((MethodInvoker)AllControls(f).OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().First(b => b.Text == "Close").PerformClick);
      };
      Item("bbiPrintAdvance").PerformClick();
      Assert.NotNull(preview);

      // the document its pages draw: the preview's buttons act on the print tool that shows it, which holds the link
      ToolStripItem print = AllControls(preview).OfType<ToolStrip>().Single().Items[0];
      var events = (EventHandlerList)typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(print);
      Delegate click = events[typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)];
      object tool = click.Target.GetType().GetFields().Select(f => f.GetValue(click.Target)).OfType<LinkPrintTool>().Single();
      var link = (PrintableComponentLink)typeof(LinkPrintTool).GetField("_link", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tool);
      PrintedTable shown = link.PrintingSystem.Document;

      // the report's rows as its tab shows them, on one page
      Assert.Single(AllControls(preview).OfType<PictureBox>());
      Assert.Equal(report.VisibleColumns.Select(c => c.Caption), shown.Captions);
      Assert.Equal(Enumerable.Range(0, report.DataRowCount).Select(h => report.VisibleColumns.Select(c => report.GetRowCellDisplayText(h, c)).ToArray()), shown.Texts);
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
