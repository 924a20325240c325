/*
 * The query page of the main window over a temporary copy of the sample forest (TLL_DIRECTORY_PATH): the query
 * filled from the command line and run through FrmMain's worker as the Start button starts it, then a quick filter
 * applied to the grid and cleared, a data filter saved, renamed and applied from the Filter button, a preset chosen
 * with the grid scrolled right, the per-DC lastLogon pop-up of a cell after two runs, the Select DCs dialog cancelled
 * first, then saving its checked DCs and opened again and again (last by a caller that gives no credentials), a login
 * remembered from Connect As and a wrong password's failed run, the OUs checked in Browse OUs, and columns and presets
 * added, edited, imported, reordered and deleted in Select Columns. The dialogs are answered from a timer as a user
 * types and clicks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using TrueLastLogon.UserSettings;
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

    /// <summary>The main window's user settings (Settings.Default).</summary>
    private static ApplicationSettingsBase MainSettings
    {
      get { return (ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("TrueLastLogon.Properties.Settings").GetProperty("Default").GetValue(null); }
    }

    private static Control ControlOf(Form dialog, string name)
    {
      return (Control)dialog.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
    }

    /// <summary>Posts a click on a dialog's button, so that a dialog the click opens is answered too.</summary>
    private static void Click(Form dialog, string button)
    {
      var field = dialog.GetType().GetField(button, BindingFlags.Instance | BindingFlags.NonPublic);
      var target = field != null ? (Button)field.GetValue(dialog) : dialog.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == button);
      dialog.BeginInvoke((MethodInvoker)target.PerformClick);
    }

    /// <summary>Raises a control's input event as the user's mouse or keyboard does.</summary>
    private static void Raise(Control control, string onEvent, EventArgs e)
    {
      typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
    }

    /// <summary>A step for Answering: it acts on the dialog named, once that is the topmost dialog and the step finds it
    /// ready (returns true).</summary>
    private static Tuple<string, Func<Form, bool>> When(string dialog, Func<Form, bool> step)
    {
      return Tuple.Create(dialog, step);
    }

    private static Tuple<string, Func<Form, bool>> On(string dialog, Action<Form> step)
    {
      return When(dialog, d => { step(d); return true; });
    }

    /// <summary>Does the action while a timer takes the steps on the dialogs it opens, as a user types and clicks;
    /// returns how many steps were left undone.</summary>
    private int Answering(Action action, params Tuple<string, Func<Form, bool>>[] steps)
    {
      var left = new Queue<Tuple<string, Func<Form, bool>>>(steps);
      var clock = System.Diagnostics.Stopwatch.StartNew();
      using (var timer = new Timer { Interval = 200 })
      {
        timer.Tick += (s, e) =>
        {
          Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != _form && f.Visible);
          if (dialog != null && clock.Elapsed > TimeSpan.FromSeconds(60)) dialog.Close();
          if (dialog != null && left.Count > 0 && dialog.GetType().Name == left.Peek().Item1 && left.Peek().Item2(dialog)) left.Dequeue();
        };
        timer.Start();
        action();
      }
      return left.Count;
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
    public void EachRunListsEachDCOnceInTheLastLogonPopup()
    {
      RunQuery();
      RunQuery();
      var view = Field<GridView>("gvResults");
      int grace = Enumerable.Range(0, view.DataRowCount).Single(h => Equals(view.GetRowCellValue(h, "sAMAccountName"), "grace"));
      var grid = Field<GridControl>("gcResults");
      grid.CurrentCell = grid[grid.Columns.Cast<DataGridViewColumn>().Single(c => c.DataPropertyName == "lastLogon").Index, grace];
      Application.DoEvents();

      // grace: dc1 now-1d, dc2 now-3h, read anew on each run
      Assert.Equal("LastLogon details for 'grace' - ", Field<LabelControl>("lblPopupHeader").Text);
      var lines = Field<LabelControl>("lblPopupMessage").Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
      Assert.Equal(new[] { "dc1.corp.local", "dc2.corp.local" }, lines.Select(line => line.Split(' ')[0]).OrderBy(dc => dc));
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
    public void SelectDCsSavesTheCheckedDCsReopensWithThemAndStaysOpenOnAMistake()
    {
      var seen = new List<string>();
      var saved = new List<string>();
      bool cancelled = false, changed = false;
      MainSettings["DcsWithStatus"] = new SettingsPropertyValue(MainSettings.Properties["DcsWithStatus"]).PropertyValue; // as a fresh home folder has it
      var clock = System.Diagnostics.Stopwatch.StartNew();
      using (var timer = new Timer { Interval = 200 })
      {
        timer.Tick += (s, e) =>
        {
          var dialog = Application.OpenForms.OfType<DCSelectorDialog>().SingleOrDefault(f => f.Visible);
          if (dialog == null || !ControlOf(dialog, "btnCancel").Enabled) return;
          if (clock.Elapsed > TimeSpan.FromSeconds(60)) dialog.Close();
          var specifyDomain = (CheckBox)ControlOf(dialog, "cbSpecifyDomain");
          var dcs = (CheckedListBoxControl)ControlOf(dialog, "clbDomainControllers");
          var items = Enumerable.Range(0, dcs.ItemCount).Select(i => ((KeyValuePair<string, string>)dcs.GetItem(i)).Key).ToList();
          seen.Add(items.Count + " " + string.Join(",", dcs.CheckedItems.Cast<KeyValuePair<string, string>>().Select(p => p.Key)) + (specifyDomain.Checked ? " still open" : ""));
          if (!cancelled)
          {
            cancelled = true; // before any OK
            ((Button)ControlOf(dialog, "btnCancel")).PerformClick();
          }
          else if (!changed && items.Contains("dc2.corp.local"))
          {
            // as clicks on their boxes: dc2 off, and the other domain on, whose DC follows it
            var domains = (CheckedListBoxControl)ControlOf(dialog, "clbDomains");
            ((CheckedListBox)dcs).SetItemChecked(items.IndexOf("dc2.corp.local"), false);
            ((CheckedListBox)domains).SetItemChecked(Enumerable.Range(0, domains.ItemCount).Single(i => Equals(domains.GetItemValue(i), "emea.corp.local")), true);
            changed = true;
          }
          else if (seen.Count < 5) ((Button)ControlOf(dialog, "btnOK")).PerformClick();
          else if (!specifyDomain.Checked)
          {
            specifyDomain.Checked = true; // and no domain typed
            ((Button)ControlOf(dialog, "btnOK")).PerformClick();
          }
          else ((Button)ControlOf(dialog, "btnCancel")).PerformClick();
        };
        timer.Start();
        for (int i = 0; i < 4; i++)
        {
          Field<BarButtonItem>("btnSelectDCs").PerformClick();
          saved.Add(string.Join(",", (SelectedDomains)MainSettings["SelectedDomains"]) + ": " + string.Join(",", (SelectedDCs)MainSettings["SelectedDCs"]));
        }
        using (var fresh = new DCSelectorDialog()) fresh.ShowDialog(); // from a caller that gives no credentials
      }

      // the forest's four DCs each time, with the ones checked at the last OK
      const string checkedDCs = "dc1.corp.local,emeadc1.emea.corp.local";
      Assert.Equal(new[] { "4 dc1.corp.local,dc2.corp.local", "4 dc1.corp.local,dc2.corp.local", "4 " + checkedDCs, "4 " + checkedDCs, "4 " + checkedDCs, "4 " + checkedDCs + " still open", "4 " + checkedDCs, "4 " + checkedDCs + " still open" }, seen);
      // after each OK (the first and the last open end in Cancel)
      Assert.Equal(new[] { "corp.local,emea.corp.local: " + checkedDCs, "corp.local,emea.corp.local: " + checkedDCs }, saved.Skip(1).Take(2));
    }

    [Fact]
    public void ConnectAsRemembersTheLoginEncryptedAndAWrongPasswordEndsTheRunWithItsError()
    {
      var logins = (DomainLogins)MainSettings["DomainLogins"];
      var messages = new List<string>();
      try
      {
        // alice's password in the sample forest is Passw0rd!
        Assert.Equal(0, Answering(() => Field<BarButtonItem>("btnCredentials").PerformClick(), On("ConnectAsDialog", d =>
        {
          ControlOf(d, "txtUsername").Text = "alice";
          ControlOf(d, "txtPassword").Text = "Passw0rd!";
          ((CheckEdit)ControlOf(d, "cbRemember")).Checked = true;
          Click(d, "btnOK");
        })));
        var login = logins.Single();
        Assert.Equal("corp.local alice", login.DomainName + " " + login.Username);
        Assert.NotEqual("Passw0rd!", login.Password);
        Assert.NotEmpty(login.Password);
        Assert.Equal(10, RunQuery().Rows.Count);

        Assert.Equal(0, Answering(() => Field<BarButtonItem>("btnCredentials").PerformClick(), On("ConnectAsDialog", d => { ControlOf(d, "txtPassword").Text = "wrong"; Click(d, "btnOK"); })));
        Answering(() => RunQuery(), On("MessageBoxForm", d => { messages.Add(d.Text); Click(d, "OK"); }));
      }
      finally
      {
        logins.Clear();
        MainSettings.Save();
      }

      Assert.Equal(new[] { "Error" }, messages);
      Assert.Equal("Error", Field<BarStaticItem>("lblStatus").Caption);
    }

    [Fact]
    public void BrowseOUsExpandsTheDomainAndPutsTheCheckedOUsInTheOUBox()
    {
      var shown = new List<string>();
      Func<Form, TreeList> tree = d => (TreeList)ControlOf(d, "tvOUs");
      Assert.Equal(0, Answering(() => Field<BarButtonItem>("btnBrowseOUs").PerformClick(),
        When("OUBrowserDialog", d =>
        {
          if (tree(d).Nodes.Count == 0 || tree(d).Nodes[0].Tag == null || !ControlOf(d, "btnCancel").Enabled) return false;
          tree(d).Nodes[0].Expanded = true; // as a click on its plus sign
          return true;
        }),
        When("OUBrowserDialog", d =>
        {
          var domain = tree(d).Nodes[0];
          if (domain.Nodes.Count == 0 || domain.Nodes[0].Tag == null) return false;
          shown.AddRange(domain.Nodes.Cast<TreeListNode>().Select(n => n.Text));
          foreach (var node in domain.Nodes.Cast<TreeListNode>().Where(n => n.Text == "Staff" || n.Text == "Sales"))
          {
            tree(d).SelectedNode = node; // and the space bar checks it
            Raise(tree(d), "OnKeyDown", new KeyEventArgs(Keys.Space));
          }
          Click(d, "btnOK");
          return true;
        })));

      // the containers and OUs right under corp.local, as its DC holds them
      Assert.Equal(new[] { "Users", "Computers", "Domain Controllers", "Staff", "Sales", "Workstations", "Groups" }, shown);
      Assert.Equal("OU=Staff,DC=corp,DC=local;OU=Sales,DC=corp,DC=local", Field<ComboBoxEdit>("cbOUs").EditValue);
    }

    [Fact]
    public void ColumnSelectorEditsColumnsAndPresetsInTheColumnsFileAndAPickedPresetSetsTheGridColumns()
    {
      string columnsFile = Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml");
      string schedulesFile = Utilities.GetFullPathRelativeToAssembly("SchedulerSettings.xml");
      string columnsXml = File.ReadAllText(columnsFile), schedulesXml = File.ReadAllText(schedulesFile);
      var original = ColumnsSettings.Load(columnsFile);
      var files = new List<string>();
      // what the columns file holds beyond its own columns and presets, read each time the selector is back on top
      Action readFile = () =>
      {
        var now = ColumnsSettings.Load(columnsFile);
        files.Add(string.Join("; ", now.Columns.Skip(original.Columns.Count).Select(c => c.ID + "=" + c.HeaderText)
          .Concat(now.PresetColumnLists.Skip(original.PresetColumnLists.Count).Select(p => p.ID + "=" + p.Name + ":" + p.ColumnIDs))));
      };
      Func<Form, ListBoxControl> allColumns = d => (ListBoxControl)ControlOf(d, "lbAllColumns");
      Func<ListBoxControl, MouseButtons, MouseEventArgs> onSelected = (list, button) =>
      {
        list.MakeItemVisible(list.SelectedIndex);
        var item = list.GetItemRectangle(list.SelectedIndex);
        return new MouseEventArgs(button, button == MouseButtons.Left ? 2 : 1, item.X + 5, item.Y + item.Height / 2, 0);
      };
      Action<Form, string, string> type = (d, box, text) => ControlOf(d, box).Text = text;
      int left;
      try
      {
        left = Answering(() => Field<BarButtonItem>("btnSelectColumns").PerformClick(),
          On("ColumnSelectorDialog", d => Click(d, "btnAddColumn")),
          On("ColumnEditorDialog", d =>
          {
            type(d, "txtLDAPProperty", "userPrincipalName");
            type(d, "txtID", "upn");
            type(d, "txtHeaderText", "UPN");
            type(d, "txtDBColumnName", "UPN");
            Click(d, "btnOK");
          }),
          // the added column is selected: a double click edits it
          On("ColumnSelectorDialog", d =>
          {
            readFile();
            var click = onSelected(allColumns(d), MouseButtons.Left);
            d.BeginInvoke((MethodInvoker)(() => Raise(allColumns(d), "OnMouseDoubleClick", click)));
          }),
          On("ColumnEditorDialog", d => { type(d, "txtHeaderText", "Principal name"); Click(d, "btnOK"); }),
          // and its right-click menu deletes it
          On("ColumnSelectorDialog", d =>
          {
            readFile();
            var list = allColumns(d);
            var click = onSelected(list, MouseButtons.Right);
            Raise(list, "OnMouseDown", click);
            list.ContextMenuStrip.Show(list, click.Location);
            var delete = list.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Delete");
            list.ContextMenuStrip.Close();
            d.BeginInvoke((MethodInvoker)delete.PerformClick);
          }),
          On("MessageBoxForm", d => Click(d, "Yes")),
          On("ColumnSelectorDialog", d => { readFile(); Click(d, "btnImportColumns"); }),
          // the attributes the first selected DC's users and computers carry that no column reads
          When("ImportColumnsDialog", d =>
          {
            var attributes = (CheckedListBoxControl)ControlOf(d, "clbAttributes");
            if (!attributes.Enabled) return false;
            ((CheckedListBox)attributes).SetItemChecked(Enumerable.Range(0, attributes.ItemCount).Single(i => Equals(attributes.GetItemValue(i), "displayName")), true);
            Click(d, "btnOK");
            return true;
          }),
          // the imported column is selected: it joins the chosen columns, saved as a preset
          On("ColumnSelectorDialog", d =>
          {
            readFile();
            ((Button)ControlOf(d, "btnSelect")).PerformClick();
            // two neighbouring chosen columns moved down and back up keep their order
            var chosen = (ListBoxControl)ControlOf(d, "lbSelectedColumns");
            chosen.UnSelectAll();
            chosen.SetSelected(1, true);
            chosen.SetSelected(2, true);
            ((Button)ControlOf(d, "btnDown")).PerformClick();
            ((Button)ControlOf(d, "btnUp")).PerformClick();
            Click(d, "btnSavePreset");
          }),
          On("SavePresetDialog", d => { type(d, "txtID", "Names"); type(d, "txtName", "Names"); Click(d, "btnOK"); }),
          On("ColumnSelectorDialog", d => { readFile(); Click(d, "btnRenamePreset"); }),
          On("RenamePresetDialog", d => { type(d, "txtName", "Logons and names"); Click(d, "btnOK"); }),
          On("ColumnSelectorDialog", d => { readFile(); Click(d, "btnDeletePreset"); }),
          On("MessageBoxForm", d => Click(d, "Yes")),
          On("ColumnSelectorDialog", d =>
          {
            readFile();
            var presets = (ComboBoxEdit)ControlOf(d, "cbPresets");
            presets.SelectedItem = presets.Properties.Items.Cast<object>().Single(p => p.ToString() == "Account details");
            Click(d, "btnOK");
          }));
      }
      finally
      {
        File.WriteAllText(columnsFile, columnsXml);
        File.WriteAllText(schedulesFile, schedulesXml);
      }

      Assert.Equal(0, left);
      const string lastLogon = "sAMAccountName,name,lastLogon,lastAuthenticatedDC,logonCount,disabled,locked,pwdExpiresIn";
      Assert.Equal(new[]
      {
        "upn=UPN",
        "upn=Principal name",
        "",
        "displayName=displayName",
        "displayName=displayName; Names=Names:" + lastLogon + ",displayName",
        "displayName=displayName; Names=Logons and names:" + lastLogon + ",displayName",
        "displayName=displayName",
      }, files);
      var accounts = original.PresetColumnLists.Single(p => p.ID == "Accounts");
      Assert.Equal(accounts.ColumnIDs.Split(','), Field<GridView>("gvResults").Columns.Cast<GridColumn>().Select(c => c.FieldName));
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
      // each step types into the topmost dialog, once it is of the step's type, and clicks
      Func<string, string, string, string, Tuple<string, Func<Form, bool>>> type = (dialog, field, text, button) =>
        On(dialog, d => { ControlOf(d, field).Text = text; Click(d, button); });
      int left;
      try
      {
        left = Answering(() => Field<BarButtonItem>("btnFilter").PerformClick(),
          type("GridFilterEditorDialog", "memoFilter", "[logonCount] > 20", "btnSaveFilter"),
          // a blank description keeps the dialog open
          type("RenameDataFilterDialog", "txtDescription", "", "btnOK"),
          type("RenameDataFilterDialog", "txtDescription", "Busy", "btnOK"),
          type("GridFilterEditorDialog", "memoFilter", "[logonCount] > 20", "btnRenameFilter"),
          type("RenameDataFilterDialog", "txtDescription", "Active accounts", "btnOK"),
          type("GridFilterEditorDialog", "memoFilter", "[logonCount] > 20", "btnOK"));
      }
      finally
      {
        File.WriteAllText(columnsFile, columnsXml);
      }

      Assert.Equal(0, left);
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
