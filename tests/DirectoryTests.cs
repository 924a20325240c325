/*
 * Directory jobs as the command-line program and the main window join them, over a temporary copy of the sample
 * forest (TLL_DIRECTORY_PATH): the query over several DCs and over two domains with a row refreshed, a
 * password-policy quick filter, the account actions.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Configuration;
using TrueLastLogon.Data.Filtering;
using TrueLastLogon.Exporting;
using TrueLastLogon.Management;
using TrueLastLogon.Management.Actions;
using Xunit;
using Action = TrueLastLogon.Management.Actions.Action;

namespace TrueLastLogon.Tests
{
  public class DirectoryTests : IDisposable
  {
    private const string Staff = "OU=Staff,DC=corp,DC=local";
    private static readonly string Bin = Path.GetDirectoryName(typeof(DirectoryTests).Assembly.Location);
    private readonly SampleForest _forest = new SampleForest();
    private readonly ColumnsSettings _columnsSettings = ColumnsSettings.Load(Path.Combine(Bin, "ColumnsSettings.xml"));

    public void Dispose()
    {
      _forest.Dispose();
    }

    /// <summary>The lines of the object's record in the DC's file, or null when the DC has no such object.</summary>
    private string[] Record(string dc, string dn)
    {
      var records = File.ReadAllText(Path.Combine(_forest.Folder, dc + ".ldif")).Split(new[] { "\n\n" }, StringSplitOptions.RemoveEmptyEntries);
      return records.Select(r => r.Split('\n')).FirstOrDefault(r => r[0] == "dn: " + dn);
    }

    [Fact]
    public void QueryOverThreeDCsKeepsTheLatestLogonItsDCAndTheSummedCount()
    {
      List<string> successfulDCs;
      List<DCRetrievalError> dcErrors;
      var columns = _columnsSettings.GetColumnsByIDs(_columnsSettings.GetPresetColumnListByID("LastLogon").ColumnIDs);
      DataTable table = ADUtilities.RetrieveData("corp.local", new[] { "dc1.corp.local", "dc2.corp.local", "dc3.corp.local" }, new[] { Staff },
        null, null, ObjectClass.Users, columns, -1, out successfulDCs, out dcErrors);

      Assert.Equal(new[] { "dc1.corp.local", "dc2.corp.local" }, successfulDCs);
      Assert.Equal("dc3.corp.local", dcErrors.Single().DC);
      // alice: dc1 lastLogon now-1d, 40 logons; dc2 now-2h, 25 logons. dave: dc1 now-3d, dc2 now-40d.
      var alice = table.Select("sAMAccountName = 'alice'").Single();
      Assert.InRange((DateTime)alice["lastLogon"], DateTime.Now.AddHours(-2).AddMinutes(-5), DateTime.Now.AddHours(-2));
      Assert.Equal("dc2.corp.local", alice["lastAuthenticatedDC"]);
      Assert.Equal(65, alice["logonCount"]);
      Assert.Equal("dc1.corp.local", table.Select("sAMAccountName = 'dave'").Single()["lastAuthenticatedDC"]);

      // a domain policy without a maximum password age: passwords never expire
      var dc1 = Path.Combine(_forest.Folder, "dc1.corp.local.ldif");
      File.WriteAllText(dc1, File.ReadAllText(dc1).Replace("maxPwdAge: -36288000000000", "maxPwdAge: 0"));
      table = ADUtilities.RetrieveData("corp.local", new[] { "dc1.corp.local" }, new[] { Staff }, null, null, ObjectClass.Users, columns, -1, out successfulDCs, out dcErrors);
      Assert.Equal("", table.Select("sAMAccountName = 'grace'").Single()["pwdExpiresIn"]);
    }

    [Fact]
    public void QueryOverTwoDomainsKeepsEachDomainsRowsAndARefreshUsesItsRowsDomainPolicy()
    {
      // a group with a parenthesis in its name as corp's search base, on dc1
      var dc1 = Path.Combine(_forest.Folder, "dc1.corp.local.ldif");
      File.WriteAllText(dc1, File.ReadAllText(dc1).Replace("CN=Sales Team,", "CN=1) Sales Team,"));
      const string paris = "OU=Paris,DC=emea,DC=corp,DC=local";
      var columns = _columnsSettings.GetColumnsByIDs(_columnsSettings.GetPresetColumnListByID("LastLogon").ColumnIDs);
      List<string> successfulDCs;
      List<DCRetrievalError> dcErrors;
      // emea first, then corp, whose first DC (dc3) is unreachable
      DataTable table = ADUtilities.RetrieveData(new List<string> { "emea.corp.local", "corp.local" },
        new Dictionary<string, string> { { "emeadc1.emea.corp.local", "emea.corp.local" }, { "dc3.corp.local", "corp.local" }, { "dc1.corp.local", "corp.local" } },
        new Dictionary<string, string> { { paris, "emea.corp.local" }, { "CN=1) Sales Team,OU=Groups,DC=corp,DC=local", "corp.local" } },
        null, null, ObjectClass.Users, columns, -1, null, null, out successfulDCs, out dcErrors);
      Assert.Equal(new[] { "alice", "bob", "judy", "luc", "marie", "pierre" }, table.Rows.Cast<DataRow>().Select(r => (string)r["sAMAccountName"]).OrderBy(n => n));

      // pierre: password set 20 days ago, emea's maximum age 60 days (corp's 42)
      DataRow pierre = table.Select("sAMAccountName = 'pierre'").Single();
      ADUtilities.RefreshDataRow(pierre, "emea.corp.local", new[] { "emeadc1.emea.corp.local" }, new[] { paris }, null, null, ObjectClass.Users, columns, -1);
      Assert.StartsWith("39 days", (string)pierre["pwdExpiresIn"]);
    }

    [Fact]
    public void PasswordExpiresQuickFilterFollowsTheDomainPolicy()
    {
      var file = Path.Combine(_forest.Folder, "expiring.csv");
      var query = new QueryInfo
      {
        DomainName = "corp.local", OUs = new[] { Staff }, ObjectClasses = ObjectClass.Users, ColumnsIDs = "sAMAccountName",
        QuickFilter = QuickFilterType.PasswordExpiresInLessThanXDays, QuickFilterParameters = new object[] { 30 }, DataSort = "sAMAccountName"
      };
      Exporter.Export(query, new CSVExportInfo { FilePath = file, ExportOptions = FileExportOption.SaveToFile, Encoding = FileEncoding.ASCII }, _columnsSettings);

      // maxPwdAge 42 days: passwords set before now-12d that may expire (dave's never does, erin has none set).
      Assert.Equal(new[] { "bob", "frank", "grace", "heidi", "ivan", "judy" }, File.ReadAllLines(file).Skip(1));
    }

    [Fact]
    public void ActionsAreWrittenToTheFirstDCsData()
    {
      Func<string, List<Action>, int> run = (account, actions) =>
      {
        var query = new QueryInfo
        {
          DomainName = "corp.local", OUs = new[] { Staff }, ObjectClasses = ObjectClass.Users, ColumnsIDs = "sAMAccountName",
          DataFilter = "[sAMAccountName] = '" + account + "'"
        };
        int objects, succeeded, failed;
        List<string> succeededNames, failedNames;
        ActionsExecuter.ExecuteActions(query, actions, _columnsSettings, out objects, out succeeded, out succeededNames, out failed, out failedNames);
        return succeeded;
      };
      var expiry = new DateTime(2030, 1, 31);
      Assert.Equal(1, run("judy", new List<Action>
      {
        new DisableAction(), new AddToGroupAction { GroupDN = "CN=VPN Users,OU=Groups,DC=corp,DC=local" },
        new RemoveFromGroupAction { GroupDN = "CN=Sales Team,OU=Groups,DC=corp,DC=local" },
        new SetExpiryDateAction { ExpiryDate = expiry }, new MoveAction { DestinationOU = "OU=Sales,DC=corp,DC=local" }
      }));
      Assert.Equal(1, run("bob", new List<Action> { new EnableAction(), new RemoveFromAllGroupsAction() }));
      Assert.Equal(1, run("frank", new List<Action> { new DeleteAction() }));

      const string judy = "CN=Judy Moore,OU=Sales,DC=corp,DC=local";
      Assert.Null(Record("dc1.corp.local", "CN=Judy Moore," + Staff));
      Assert.Contains("userAccountControl: 514", Record("dc1.corp.local", judy));
      Assert.Contains("accountExpires: " + expiry.ToFileTime(), Record("dc1.corp.local", judy));
      Assert.Contains("member: " + judy, Record("dc1.corp.local", "CN=VPN Users,OU=Groups,DC=corp,DC=local"));
      Assert.DoesNotContain("member: " + judy, Record("dc1.corp.local", "CN=Sales Team,OU=Groups,DC=corp,DC=local"));
      Assert.Contains("userAccountControl: 512", Record("dc1.corp.local", "CN=Bob Jones," + Staff));
      Assert.DoesNotContain("member: CN=Bob Jones," + Staff, File.ReadAllText(Path.Combine(_forest.Folder, "dc1.corp.local.ldif")));
      Assert.Null(Record("dc1.corp.local", "CN=Frank Black," + Staff));
    }
  }
}
