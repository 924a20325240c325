/*
 * Scheduling: one pass of the service's timer over a due export schedule (file and e-mail through the SMTP
 * stand-in), the next run of each trigger kind, and a stored schedule run by the command-line program.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.Configuration;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;
using Xunit;

namespace TrueLastLogon.Tests
{
    public class SchedulingTests
    {
        private const string Domain = "corp.local";
        private const string OU = "OU=Staff,DC=corp,DC=local";

        /// <summary>
        /// SchedulerSettings.xml beside the test assembly; WithStore overwrites it for a test, and
        /// StartSmtp finds its script relative to this file's folder.
        /// </summary>
        private static readonly string Store = Utilities.GetFullPathRelativeToAssembly("SchedulerSettings.xml");

        private static ExportSchedule DueExportSchedule(string name, string file)
        {
            // A MinuteTrigger every 10 minutes whose first run was a minute ago, so the schedule
            // is due at once; its three columns come out as the header Account Name,Name,Last
            // Logon, and {SCHEDULE_NAME} in the subject is expected filled with the schedule's
            // name.
            return new ExportSchedule
            {
                ID = Guid.NewGuid(), Name = name, Enabled = true,
                Trigger = new MinuteTrigger { MinuteDuration = 10, FirstRunDate = DateTime.Now.AddMinutes(-1) },
                Query = new QueryInfo { DomainName = Domain, OUs = new[] { OU }, ObjectClasses = ObjectClass.Users, ColumnsIDs = "sAMAccountName,name,lastLogon" },
                ExportInfo = new CSVExportInfo
                {
                    ExportOptions = FileExportOption.SaveToFile | FileExportOption.Email, FilePath = file, Encoding = FileEncoding.UTF8,
                    EmailRecipients = "admin@example.com", EmailSubject = "Export {SCHEDULE_NAME}"
                }
            };
        }

        /// <summary>Writes a store holding the given schedules (e-mail to 127.0.0.1:port), runs the action, puts the store back.</summary>
        private static void WithStore(int port, Action action, params Schedule[] schedules)
        {
            // Keeps the store's bytes so the finally block below puts it back exactly, even when
            // the action throws; the store must already exist, or ReadAllBytes throws before
            // anything is written.
            var original = File.ReadAllBytes(Store);
            var settings = new SchedulerSettings();
            settings.EmailSettings = new EmailSettings { EmailFromAddress = "scheduler@example.com", EmailFromName = "Scheduler", SMTPHost = "127.0.0.1", SMTPPort = port };
            settings.Schedules.AddRange(schedules);
            settings.Save(Store);
            try { action(); }
            finally { File.WriteAllBytes(Store, original); }
        }

        /// <summary>Starts the SMTP stand-in on a free port of this machine, saving mail to the folder given, and waits for it.</summary>
        internal static Process StartSmtp(string mail, out int port)
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped at once so
            // the Python server can bind it, though another process could take it in between.
            var listener = new TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // The script is two folders above the store's folder, under stubs/smtp.
            var script = Path.Combine(Path.GetDirectoryName(Store), "..", "..", "stubs", "smtp", "smtp_server.py");
            var smtp = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port + " \"" + mail + "\"") { UseShellExecute = false });
            // Polls up to 50 times at 100 ms, about five seconds, for the mail folder, which is
            // taken as the server's sign that it is ready; if it never appears the method returns
            // anyway.
            for (var i = 0; i < 50 && !Directory.Exists(mail); i++) Thread.Sleep(100);
            return smtp;
        }

        [Fact]
        public void ServicePassRunsDueExportScheduleAndMailsIt()
        {
            // A fresh folder holds both the CSV file and the mail folder, so the finally block
            // deletes all of them at once.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var file = Path.Combine(dir, "users.csv");
            var mail = Path.Combine(dir, "mail");
            int port;
            var smtp = SchedulingTests.StartSmtp(mail, out port);
            try
            {
                var schedule = DueExportSchedule("Users export", file);
                WithStore(port, () =>
                {
                    // The timer's Elapsed handler, as the service's timer calls it; OnStop stops the timer it re-arms.
                    var type = Assembly.Load("LastLogonSchedulingService").GetType("TrueLastLogon.TrueLastLogonSchedulingService");
                    // Needs a parameterless constructor on the service type, found by name in the
                    // LastLogonSchedulingService assembly.
                    var service = Activator.CreateInstance(type);
                    // Null sender and event arguments, so the handler must not depend on them.
                    type.GetMethod("_timer_Elapsed", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { null, null });
                    type.GetMethod("OnStop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, null);

                    // Single: the pass must write the one schedule back, not add or drop any.
                    var saved = SchedulerSettings.Load(Store).Schedules.Single();
                    Assert.Null(saved.LastError);
                    Assert.Equal("Export completed successfully.", saved.LastMessage);
                    Assert.NotNull(saved.Trigger.LastRunDate);
                    // Ten minutes after a run that has only just happened, so the next run lands
                    // between 9 and 10 minutes from now.
                    Assert.InRange(saved.Trigger.NextRunDate.Value, DateTime.Now.AddMinutes(9), DateTime.Now.AddMinutes(10));
                }, schedule);

                // The CSV uses CRLF line ends and starts with alice from the Staff OU.
                Assert.StartsWith("Account Name,Name,Last Logon\r\nalice,Alice Smith,", File.ReadAllText(file));
                // The template filled in (quoted-printable, soft line breaks joined), and the file attached.
                var eml = File.ReadAllText(Directory.GetFiles(mail).Single()).Replace("=\r\n", "");
                Assert.Contains("Subject: Export Users export", eml);
                Assert.Contains("<p>The schedule <b>Users export</b> has run.", eml);
                Assert.Contains("attachment; filename=users.csv", eml);
            }
            finally
            {
                // Stops the Python server whether or not the asserts pass; the folder delete then
                // also removes the saved mail.
                smtp.Kill();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EachTriggerKindGivesItsNextRun()
        {
            // Now is read once so that the expected values below share one clock reading.
            var now = DateTime.Now;
            var past = now.AddDays(-40);

            var minute = new MinuteTrigger { MinuteDuration = 15, FirstRunDate = past }.CalculateNextRunDate().Value;
            // The upper bound reads the clock again, since the trigger reads its own time after
            // now was taken.
            Assert.InRange(minute, now.AddMinutes(15), DateTime.Now.AddMinutes(15));
            // With a first run still to come, the expected next run is that first run plus the
            // 15-minute interval.
            Assert.Equal(now.AddHours(1).AddMinutes(15), new MinuteTrigger { MinuteDuration = 15, FirstRunDate = now.AddHours(1) }.CalculateNextRunDate());

            var hourly = new HourlyTrigger { HourDuration = 2, FirstRunDate = past }.CalculateNextRunDate().Value;
            Assert.InRange(hourly, now.AddHours(2), DateTime.Now.AddHours(2));

            // A one-time trigger gives its first run while it lies ahead and null once it has
            // passed.
            Assert.Equal(now.AddDays(1), new OnceTrigger { FirstRunDate = now.AddDays(1) }.CalculateNextRunDate());
            Assert.Null(new OnceTrigger { FirstRunDate = past }.CalculateNextRunDate());

            // Daily at 06:00 every day: the first 06:00 still to come; every 0 days: none.
            var daily = DateTime.Today.AddHours(6) > DateTime.Now ? DateTime.Today.AddHours(6) : DateTime.Today.AddDays(1).AddHours(6);
            // At 05:00 this expects 06:00 today, at 07:00 06:00 tomorrow.
            Assert.Equal(daily, new DailyTrigger { DaysInterval = 1, Time = "06:00:00", FirstRunDate = past }.CalculateNextRunDate());
            // An interval of 0 days gives no next run at all.
            Assert.Null(new DailyTrigger { DaysInterval = 0, Time = "06:00:00", FirstRunDate = past }.CalculateNextRunDate());

            // Weekly on Mondays at 09:30: the first Monday after today; on no day: none.
            var monday = DateTime.Today.AddDays(1);
            while (monday.DayOfWeek != DayOfWeek.Monday) monday = monday.AddDays(1);
            // The search starts from tomorrow, so on a Monday the expected run is seven days
            // later, not today at 09:30.
            Assert.Equal(monday.AddHours(9).AddMinutes(30), new WeeklyTrigger { DaysOfTheWeek = DaysOfTheWeek.Monday, Time = "09:30:00", FirstRunDate = past }.CalculateNextRunDate());
            // No days set leaves DaysOfTheWeek at its default, and that gives null.
            Assert.Null(new WeeklyTrigger { Time = "09:30:00", FirstRunDate = past }.CalculateNextRunDate());

            // Monthly on the 31st at 07:15: next month, on its last day when it is shorter.
            var month = DateTime.Today.AddMonths(1);
            // Day 31 is clamped to the next month's last day: from any day in January, February 28
            // or 29 at 07:15.
            var monthly = new DateTime(month.Year, month.Month, DateTime.DaysInMonth(month.Year, month.Month), 7, 15, 0);
            Assert.Equal(monthly, new MonthlyTrigger { Day = 31, Time = "07:15:00", FirstRunDate = past }.CalculateNextRunDate());
        }

        [Fact]
        public void CliRunsStoredScheduleAndReportsAnUnknownOne()
        {
            var file = Guid.NewGuid() + ".csv"; // a bare name: written in the CLI's current folder, the tests' own
            var schedule = DueExportSchedule("Nightly", file);
            ((FileExportInfo)schedule.ExportInfo).ExportOptions = FileExportOption.SaveToFile;
            // Nothing listens on port 25 here; the schedule only saves to a file now, so no mail
            // is sent.
            WithStore(25, () =>
            {
                // The name is given in lower case while the schedule is Nightly, so the run
                // expects the lookup to ignore case.
                CliTests.RunCli("/schedule:nightly");
                Assert.StartsWith("Account Name,Name,Last Logon\r\nalice,Alice Smith,", File.ReadAllText(Utilities.GetFullPathRelativeToAssembly(file)));
                // The expected text comes from the CLI's own resources and is formatted with the
                // unknown name.
                var notFound = new System.Resources.ResourceManager("TrueLastLogonCLI.Properties.Resources", Assembly.Load("TrueLastLogonCLI")).GetString("ErrorScheduleNotFound");
                Assert.Contains(string.Format(notFound, "Missing"), CliTests.RunCli("/schedule:Missing"));
            }, schedule);
            // Deleted after the store is restored; it is not in a finally block, so a failed
            // assert leaves the file behind.
            File.Delete(Utilities.GetFullPathRelativeToAssembly(file));
        }
    }
}
