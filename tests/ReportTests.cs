/*
 * Predefined reports as a report schedule runs them (Reporter.Export, no worker), one of each family,
 * over a temporary copy of the sample forest (TLL_DIRECTORY_PATH).
 */
using System;
using System.IO;
using System.Linq;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Exporting;
using TrueLastLogon.Reporting;
using Xunit;

namespace TrueLastLogon.Tests
{
  public class ReportTests : IDisposable
  {
    private static readonly string Bin = Path.GetDirectoryName(typeof(ReportTests).Assembly.Location);
    private readonly SampleForest _forest = new SampleForest();

    public void Dispose()
    {
      _forest.Dispose();
    }

    /// <summary>The report's CSV lines after the header, sorted; columns, when given, replace the report's own.</summary>
    private string[] Export(ReportType type, string ou, string columns = null)
    {
      var report = ReportsSetting.Load(Path.Combine(Bin, "ReportsSettings.xml")).Reports.Single(r => r.Type == type);
      report.DefaultColumnsIDs = columns ?? report.DefaultColumnsIDs;
      var file = Path.Combine(_forest.Folder, type + ".csv");
      Reporter.Export(new QueryInfo { OUs = new[] { ou }, Report = report },
        new CSVExportInfo { FilePath = file, ExportOptions = FileExportOption.SaveToFile, Encoding = FileEncoding.ASCII }, null, null, null, null, null);
      return File.ReadAllLines(file).Skip(1).OrderBy(l => l).ToArray();
    }

    [Fact]
    public void EachReportFamilyGivesItsObjects()
    {
      // Users: bob is the one disabled account of the Staff OU.
      Assert.Equal("bob", Export(ReportType.DisabledUsers, "OU=Staff,DC=corp,DC=local").Single().Split(',')[0]);

      // Passwords: 42-day domain policy; dave's never expires, ivan's PSO allows 90 days; the same with
      // the filter column before another.
      Assert.Equal(new[] { "bob", "heidi", "judy" },
        Export(ReportType.UsersWithExpiredPass, "OU=Staff,DC=corp,DC=local").Select(l => l.Split(',')[0]));
      Assert.Equal(new[] { "bob", "heidi", "judy" }, Export(ReportType.UsersWithExpiredPass, "OU=Staff,DC=corp,DC=local",
        "sAMAccountName,PasswordExpired,displayName").Select(l => l.Split(',')[0]));

      // Expiry: frank's account expired yesterday at 23:59:59, grace's expires a second into next month.
      foreach (var dc in Directory.GetFiles(_forest.Folder, "dc*.corp.local.ldif"))
        File.WriteAllText(dc, File.ReadAllText(dc)
          .Replace("accountExpires: now-2d", "accountExpires: " + DateTime.Today.AddSeconds(-1).ToFileTime())
          .Replace("accountExpires: now+5d", "accountExpires: " + DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths(1).AddSeconds(1).ToFileTime()));
      Assert.Empty(Export(ReportType.UsersExpiredToday, "OU=Staff,DC=corp,DC=local"));
      Assert.DoesNotContain(Export(ReportType.UsersExpiredThisMonth, "OU=Staff,DC=corp,DC=local"), l => l.StartsWith("grace,"));

      // Creation: five or six hours west of UTC (never just past midnight there), erin, created five
      // minutes ago, is created today.
      var tz = Environment.GetEnvironmentVariable("TZ");
      Environment.SetEnvironmentVariable("TZ", DateTime.UtcNow.AddHours(-5).Hour == 0 ? "Etc/GMT+6" : "Etc/GMT+5");
      TimeZoneInfo.ClearCachedData();
      try
      {
        Assert.Equal("erin", Export(ReportType.UsersCreatedToday, "OU=Staff,DC=corp,DC=local").Single().Split(',')[0]);
      }
      finally
      {
        Environment.SetEnvironmentVariable("TZ", tz);
        TimeZoneInfo.ClearCachedData();
      }

      // Computers: WS002 last logged on 150 days ago; WS003 never did.
      Assert.Equal("WS002", Export(ReportType.ComputersNotLoggedInLast3Months, "OU=Workstations,DC=corp,DC=local").Single().Split(',')[0]);

      // An OU without computers gives an empty report.
      Assert.Empty(Export(ReportType.AllComputers, "OU=Groups,DC=corp,DC=local"));
    }
  }
}
