/*
 * The query page of the main window over a temporary copy of the sample forest (TLL_DIRECTORY_PATH): the query
 * filled from the command line and run through FrmMain's worker as the Start button starts it, then a quick filter
 * applied to the grid and cleared, a data filter saved, renamed and applied from the Filter button, a preset chosen
 * with the grid scrolled right, and the Select DCs dialog opened again and again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TrueLastLogon.ActiveDirectory;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using Xunit;

namespace TrueLastLogon.Tests
{
  public class GuiQueryTests : IDisposable
  {
    private readonly SampleForest _forest = new SampleForest();
    private readonly FrmMain _form;

    public GuiQueryTests()
    {
      var columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml"));
      var args = CommandLineArgs.Parse(new[] { "TrueLastLogon.exe", "/DOMAIN:corp.local", "/DC:dc1.corp.local,dc2.corp.local", "/OU:OU=Staff,DC=corp,DC=local", "/PRESET:LastLogon" });
      _form = new FrmMain(args, columnsSettings);
      _form.Show();
      Application.DoEvents();
    }

    public void Dispose()
    {
      _form.Close();
      _form.Dispose();
      _forest.Dispose();
    }

    private T Field<T>(string name)
    {
      return (T)typeof(FrmMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(_form);
    }

    /// <summary>Clicks Start and waits, pumping messages, until the worker has filled the grid.</summary>
    private DataTable RunQuery()
    {
      var worker = Field<BackgroundWorker>("bgwRetrieveData");
      Field<BarButtonItem>("btnStart").PerformClick();
      var deadline = DateTime.Now.AddSeconds(60);
      while ((worker.IsBusy || Field<BarButtonItem>("btnStop").Enabled) && DateTime.Now < deadline) Application.DoEvents();
      return (DataTable)Field<GridControl>("gcResults").DataSource;
    }

    [Fact]
    public void StartRunsTheQueryOverTheChosenDCsIntoTheGrid()
    {
      DataTable table = RunQuery();

      Assert.Equal(10, table.Rows.Count);
      Assert.Equal(10, Field<GridView>("gvResults").DataRowCount);
      // alice: dc1 lastLogon now-1d, dc2 now-2h: the newer one and its DC are shown
      var alice = table.Select("sAMAccountName = 'alice'").Single();
      Assert.InRange((DateTime)alice["lastLogon"], DateTime.Now.AddHours(-2).AddMinutes(-5), DateTime.Now.AddHours(-2));
      Assert.Equal("dc2.corp.local", alice["lastAuthenticatedDC"]);
      Assert.Equal("dc1.corp.local", table.Select("sAMAccountName = 'dave'").Single()["lastAuthenticatedDC"]);
    }

    [Fact]
    public void EachRunListsEachDCOnceInTheLastLogonPopupData()
    {
      RunQuery();
      RunQuery();

      // grace: dc1 now-1d, dc2 now-3h, read anew on each run
      Assert.Equal(new[] { "dc1.corp.local", "dc2.corp.local" }, ADUtilities.UserLogonData["grace"].Select(kv => kv.Key).OrderBy(dc => dc));
    }

    [Fact]
    public void PresetWithOtherColumnsAfterScrollingRightRepaintsTheGrid()
    {
      var errors = new List<Exception>();
      System.Threading.ThreadExceptionEventHandler record = (s, e) => errors.Add(e.Exception);
      Application.ThreadException += record;
      try
      {
        _form.Width = 500;
        RunQuery();
        var grid = Field<GridControl>("gcResults");
        grid.CurrentCell = grid[grid.ColumnCount - 1, 0]; // the End key scrolls to the last column
        Application.DoEvents();

        Field<BarEditItem>("beiPresets").EditValue = Field<ColumnsSettings>("_columnsSettings").PresetColumnLists.Single(p => p.ID == "Accounts");
        grid.Refresh();
        Application.DoEvents();

        Assert.Empty(errors);
        Assert.Equal("distinguishedName", grid.Columns[1].DataPropertyName);
      }
      finally
      {
        Application.ThreadException -= record;
      }
    }

    [Fact]
    public void SelectDCsKeepsItsListOnEachOKAndStaysOpenOnAMistake()
    {
      var seen = new List<string>();
      var clock = System.Diagnostics.Stopwatch.StartNew();
      using (var timer = new Timer { Interval = 200 })
      {
        timer.Tick += (s, e) =>
        {
          var dialog = Application.OpenForms.OfType<DCSelectorDialog>().SingleOrDefault(f => f.Visible);
          Func<string, Control> control = name => (Control)typeof(DCSelectorDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
          if (dialog == null || !control("btnCancel").Enabled) return;
          if (clock.Elapsed > TimeSpan.FromSeconds(60)) dialog.Close();
          var specifyDomain = (CheckBox)control("cbSpecifyDomain");
          seen.Add(((ListBox)control("clbDomainControllers")).Items.Count + (specifyDomain.Checked ? " still open" : ""));
          if (seen.Count < 3) ((Button)control("btnOK")).PerformClick();
          else if (!specifyDomain.Checked)
          {
            specifyDomain.Checked = true; // and no domain typed
            ((Button)control("btnOK")).PerformClick();
          }
          else ((Button)control("btnCancel")).PerformClick();
        };
        timer.Start();
        for (int i = 0; i < 3; i++) Field<BarButtonItem>("btnSelectDCs").PerformClick();
      }

      // the forest's four DCs each time
      Assert.Equal(new[] { "4", "4", "4", "4 still open" }, seen);
    }

    [Fact]
    public void QuickFilterNarrowsTheGridAndClearRestoresIt()
    {
      RunQuery();
      var grid = Field<GridView>("gvResults");
      var filters = Field<RepositoryItemComboBox>("ddlQuickFilters");
      var notLoggedOn = filters.Items.Cast<object>().Single(item => Equals(item.GetType().GetProperty("FilterType").GetValue(item), QuickFilterType.NotLoggedOnInXDays));

      Field<BarEditItem>("beiQuickFilters").EditValue = notLoggedOn;
      Field<BarEditItem>("beiQuickFilterDays").EditValue = 30;
      Field<BarButtonItem>("btnApplyQuickFilter").PerformClick();

      // no logon for 30 days: bob (200 days), heidi (50), judy (100)
      var shown = Enumerable.Range(0, grid.DataRowCount).Select(i => grid.GetRowCellValue(i, "sAMAccountName")).ToArray();
      Assert.Equal(new object[] { "bob", "heidi", "judy" }, shown);

      Field<BarButtonItem>("btnClearQuickFilter").PerformClick();
      Assert.Equal(10, grid.DataRowCount);
    }

    [Fact]
    public void FilterButtonSavesRenamesAndAppliesADataFilter()
    {
      RunQuery();
      string columnsFile = Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml");
      string columnsXml = File.ReadAllText(columnsFile);
      // each step acts on the topmost dialog once it is of the step's type, as a user types and clicks
      var steps = new Queue<Tuple<Type, string, string, string>>(new[]
      {
        Tuple.Create(typeof(GridFilterEditorDialog), "memoFilter", "[logonCount] > 20", "btnSaveFilter"),
        // a blank description keeps the dialog open
        Tuple.Create(typeof(RenameDataFilterDialog), "txtDescription", "", "btnOK"),
        Tuple.Create(typeof(RenameDataFilterDialog), "txtDescription", "Busy", "btnOK"),
        Tuple.Create(typeof(GridFilterEditorDialog), "memoFilter", "[logonCount] > 20", "btnRenameFilter"),
        Tuple.Create(typeof(RenameDataFilterDialog), "txtDescription", "Active accounts", "btnOK"),
        Tuple.Create(typeof(GridFilterEditorDialog), "memoFilter", "[logonCount] > 20", "btnOK"),
      });
      var clock = System.Diagnostics.Stopwatch.StartNew();
      using (var timer = new Timer { Interval = 200 })
      {
        timer.Tick += (s, e) =>
        {
          Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != _form && f.Visible);
          if (dialog != null && clock.Elapsed > TimeSpan.FromSeconds(60)) dialog.Close();
          if (dialog == null || steps.Count == 0 || dialog.GetType() != steps.Peek().Item1) return;
          var step = steps.Dequeue();
          Func<string, Control> control = name => (Control)dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
          control(step.Item2).Text = step.Item3;
          dialog.BeginInvoke((MethodInvoker)((Button)control(step.Item4)).PerformClick);
        };
        timer.Start();
        try
        {
          Field<BarButtonItem>("btnFilter").PerformClick();
        }
        finally
        {
          File.WriteAllText(columnsFile, columnsXml);
        }
      }

      Assert.Empty(steps);
      // logonCount above 20: alice 65, dave 41, grace 21, ivan 80
      var grid = Field<GridView>("gvResults");
      Assert.Equal("[logonCount] > 20", grid.ActiveFilterString);
      Assert.Equal(4, grid.DataRowCount);
      var dataFilter = Field<ColumnsSettings>("_columnsSettings").DataFilters.Single();
      Assert.Equal("Active accounts", dataFilter.Description);
      Assert.Equal("[logonCount] > 20", dataFilter.FilterString);
    }
  }
}
