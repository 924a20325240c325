/*
 * The main window's scheduler, licence and settings jobs as a user clicks them, with the dialogs they open
 * answered in turn: the licence page's Backup and Restore buttons (the columns file and the schedule store
 * into one file and back), the scheduler page's list commands (copy two rows, clone, pause and resume,
 * delete, and Run now over a temporary copy of the sample forest, which writes the export and the last run
 * back to the store), the scheduler's SMTP settings (a test mail through the SMTP stand-in, and OK saving
 * them in the store), a made-up licence refused with the window left in trial mode, and the global
 * settings clearing the OU history. Each test puts back the store, licence file or settings it writes.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using TrueLastLogon.ActiveDirectory;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Exporting;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;
using TrueLastLogon.UserSettings;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace TrueLastLogon.Tests
{
    public class GuiSchedulerTests
    {
        private static readonly string Store = Utilities.GetFullPathRelativeToAssembly("SchedulerSettings.xml");

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Builds the main window with a command line holding only the program name and the columns
        /// file beside the test assembly, shows it, and pumps messages once so its load and show
        /// handlers run before a test touches it.
        /// </summary>
        private static FrmMain ShowMainWindow()
        {
            var form = new FrmMain(CommandLineArgs.Parse(new[] { "TrueLastLogon.exe" }), ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml")));
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Finds a ribbon item by its control name; First throws if no item has that name, so a
        /// renamed item fails the test at once.
        /// </summary>
        private static BarItem Item(FrmMain form, string name)
        {
            return form.Ribbon.Items.Cast<BarItem>().First(i => i.Name == name);
        }

        /// <summary>Runs the action, then puts the file back as it was.</summary>
        private static void Restoring(string path, Action action)
        {
            // The whole file is read before the action runs, and the finally block writes those
            // bytes back even when the action or an assert in it throws.
            byte[] original = File.ReadAllBytes(path);
            try { action(); }
            finally { File.WriteAllBytes(path, original); }
        }

        /// <summary>Clicks the item and answers the dialogs it opens, one step each: a step is given the topmost dialog
        /// and gives the button to click, or null while that dialog is not its own. The click is posted, so that the
        /// dialogs it opens are answered too.</summary>
        private static void ClickAnswering(FrmMain form, string item, params Func<Form, Button>[] steps)
        {
            // Steps are used strictly in order: a step that returns null stays at the head of the
            // queue and is offered the next dialog on a later tick.
            var queue = new Queue<Func<Form, Button>>(steps);
            Form answered = null;
            var clock = Stopwatch.StartNew();
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // Application.OpenForms lists forms in the order they opened, so the last
                    // modal, visible form other than the main window is the dialog on top.
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != form && f.Modal && f.Visible);
                    // A dialog still open after 60 seconds is closed, so a step that never matches
                    // cannot leave the test blocked inside a modal loop.
                    if (dialog != null && clock.Elapsed > TimeSpan.FromSeconds(60)) dialog.Close();
                    // Skipping the dialog just answered keeps a step from being given a dialog
                    // whose posted click has not run yet; when a dialog closes and the one under
                    // it comes back on top, it can be answered again because answered then points
                    // at the closed one.
                    if (dialog == null || dialog == answered || queue.Count == 0) return;
                    Button button = queue.Peek()(dialog);
                    if (button == null) return;
                    queue.Dequeue();
                    answered = dialog;
                    // The click is posted to the dialog instead of run here, so the tick handler
                    // returns first, and any dialog the button opens runs its own modal loop, in
                    // which this timer keeps ticking.
                    dialog.BeginInvoke((MethodInvoker)button.PerformClick);
                };
                timer.Start();
                // PerformClick returns only once every dialog it opened has closed; until then the
                // timer ticks inside those dialogs' modal loops.
                Item(form, item).PerformClick();
            }
            // Any step left in the queue means an expected dialog never appeared, or never matched
            // its step, before the click returned.
            Assert.True(queue.Count == 0, queue.Count + " dialog step(s) not reached");
        }

        /// <summary>A step for a message box with the caption given: its button with the text given.</summary>
        private static Func<Form, Button> MessageBoxButton(string caption, string text)
        {
            // Ampersands are removed from button texts because they only mark the access key, so
            // "&Yes" matches "Yes"; a dialog with another caption gives null and the step waits.
            return dialog => dialog.Text != caption ? null : dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == text);
        }

        /// <summary>A step for a dialog of type T: fills it in and gives the name of the button to click.</summary>
        private static Func<Form, Button> Dialog<T>(Func<T, string> fill) where T : Form
        {
            // The button is looked up by field name on the dialog after fill has set the dialog's
            // controls, so the fields are filled before the click is posted.
            return dialog => dialog is T ? Field<Button>(dialog, fill((T)dialog)) : null;
        }

        [Fact]
        public void BackupThenRestorePutsTheColumnsAndTheSchedulesBack()
        {
            string columnsPath = Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml");
            string storePath = Utilities.GetFullPathRelativeToAssembly("SchedulerSettings.xml");
            string columnsText = File.ReadAllText(columnsPath), storeText = File.ReadAllText(storePath);
            // The column count is taken before the test so the restore can be checked against the
            // real columns file.
            int columnCount = ColumnsSettings.Load(columnsPath).Columns.Count;
            // The file dialogs remember their last folder, so this one stays (only the backup goes).
            string folder = Path.Combine(Path.GetTempPath(), "tll-gui-backup");
            // CreateDirectory does nothing if the folder is already there.
            Directory.CreateDirectory(folder);
            try
            {
                var store = new SchedulerSettings();
                store.Schedules.Add(new ExportSchedule { Name = "Backed up", Trigger = new DailyTrigger() });
                store.Save(storePath);

                using (var form = new FrmMain(CommandLineArgs.Parse(new[] { "TrueLastLogon.exe" }), ColumnsSettings.Load(columnsPath)))
                using (var timer = new Timer { Interval = 300 })
                {
                    // Accept each dialog the buttons open (the file dialogs, then their message boxes).
                    timer.Tick += (s, e) =>
                    {
                        // Each tick answers at most one modal form, clicking its accept button or
                        // closing it when it has none, and then stops looking.
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open == form || !open.Modal) continue;
                            if (open.AcceptButton != null) open.AcceptButton.PerformClick(); else open.Close();
                            break;
                        }
                    };
                    form.Show();
                    timer.Start();
                    // Pointing the save dialog at the folder makes the backup land there, where
                    // the next line picks it up as the folder's first file.
                    Field<SaveFileDialog>(form, "saveFileDialog").InitialDirectory = folder;

                    Field<BarButtonItem>(form, "btnBackup").PerformClick();
                    string backup = Directory.GetFiles(folder)[0];

                    // The store is emptied and the columns file cut down to a bare element, so the
                    // asserts below pass only if the restore wrote both back from the backup.
                    new SchedulerSettings().Save(storePath);
                    File.WriteAllText(columnsPath, "<ColumnsSettings />");
                    Field<OpenFileDialog>(form, "openFileDialog").InitialDirectory = folder;
                    Field<OpenFileDialog>(form, "openFileDialog").FileName = backup;
                    Field<BarButtonItem>(form, "btnRestore").PerformClick();
                    // The timer is stopped before the window closes so no tick answers a dialog
                    // that closing might open.
                    timer.Stop();
                    form.Close();
                }

                // The store holds the one schedule saved before the backup, under its name.
                Assert.Equal("Backed up", SchedulerSettings.Load(storePath).Schedules[0].Name);
                Assert.Equal(columnCount, ColumnsSettings.Load(columnsPath).Columns.Count);
            }
            finally
            {
                // The finally block writes back both files and deletes the backup, whether or not
                // the asserts passed.
                File.WriteAllText(columnsPath, columnsText);
                File.WriteAllText(storePath, storeText);
                foreach (string file in Directory.GetFiles(folder)) File.Delete(file);
            }
        }

        [Fact]
        public void ScheduleListCopiesClonesPausesDeletesAndRunsNow()
        {
            using (var forest = new SampleForest())
            {
                string file = Path.Combine(forest.Folder, "export-a.csv");
                // Only "Export A" is enabled; each schedule gets its own new ID, a ten-minute
                // trigger that began a minute ago, and a CSV export of the Staff users into the
                // forest's folder.
                Func<string, ExportSchedule> schedule = name => new ExportSchedule
                {
                    ID = Guid.NewGuid(), Name = name, Enabled = name == "Export A",
                    Trigger = new MinuteTrigger { MinuteDuration = 10, FirstRunDate = DateTime.Now.AddMinutes(-1) },
                    Query = new QueryInfo { DomainName = "corp.local", OUs = new[] { "OU=Staff,DC=corp,DC=local" }, ObjectClasses = ObjectClass.Users, ColumnsIDs = "sAMAccountName,name,lastLogon" },
                    ExportInfo = new CSVExportInfo { ExportOptions = FileExportOption.SaveToFile, FilePath = file, Encoding = FileEncoding.UTF8 }
                };
                var store = new SchedulerSettings();
                store.Schedules.AddRange(new[] { schedule("Export A"), schedule("Export B") });
                Restoring(Store, () =>
                {
                    store.Save(Store);
                    using (var form = ShowMainWindow())
                    {
                        form.Ribbon.SelectedPage = form.Ribbon.Pages.Cast<RibbonPage>().First(p => p.Name == "rpScheduler");
                        var view = Field<GridView>(form, "gvSchedules");
                        // The store is read again from disk on each call, so every check sees what
                        // the window saved, not the in-memory list.
                        Func<string, Schedule> saved = name => SchedulerSettings.Load(Store).Schedules.SingleOrDefault(s => s.Name == name);
                        Action<string> select = name =>
                        {
                            view.ClearSelection();
                            // Focusing the row found by name makes the commands act on it; First
                            // throws if no row carries that name.
                            view.FocusedRowHandle = Enumerable.Range(0, view.RowCount).First(h => ((Schedule)view.GetRow(h)).Name == name);
                            view.SelectRow(view.FocusedRowHandle);
                        };

                        view.SelectRow(0);
                        view.SelectRow(1);
                        Item(form, "btnCopyScheduleRow").PerformClick();
                        // Rows on the clipboard are split by CRLF and names taken from each row's
                        // first tab-separated column, then sorted, so the check does not depend on
                        // the grid's row order.
                        string[] rows = Clipboard.GetText().Split(new[] { "\r\n" }, StringSplitOptions.None);
                        Assert.Equal(new[] { "Export A", "Export B" }, rows.Select(r => r.Split('\t')[0]).OrderBy(n => n));

                        select("Export A");
                        Item(form, "btnCloneSchedule").PerformClick();
                        Schedule copy = saved("Export A (copy)");
                        Assert.NotNull(copy);
                        // The clone has a new ID while the original keeps its own, and the clone's
                        // name gets " (copy)" added.
                        Assert.NotEqual(store.Schedules[0].ID, copy.ID);
                        Assert.Equal(store.Schedules[0].ID, saved("Export A").ID);

                        select("Export A (copy)");
                        // The first click pauses the clone, saving it disabled with "Paused"; the
                        // second resumes it, saving it enabled with an empty message.
                        Item(form, "btnPauseSchedule").PerformClick();
                        Assert.False(saved("Export A (copy)").Enabled);
                        Assert.Equal("Paused", saved("Export A (copy)").LastMessage);
                        select("Export A (copy)");
                        Item(form, "btnPauseSchedule").PerformClick();
                        Assert.True(saved("Export A (copy)").Enabled);
                        Assert.Equal("", saved("Export A (copy)").LastMessage);
                        select("Export B"); // disabled, never run
                        // ClickAnswering is given no steps here, so any dialog the click opens is
                        // left alone until its 60-second limit closes it; afterwards the disabled
                        // schedule is saved enabled.
                        ClickAnswering(form, "btnPauseSchedule");
                        Assert.True(saved("Export B").Enabled);

                        select("Export A (copy)");
                        // Deleting is confirmed with Yes, after which the store holds the two
                        // first schedules in their order.
                        ClickAnswering(form, "btnDeleteSchedule", MessageBoxButton("Confirmation", "Yes"));
                        Assert.Equal(new[] { "Export A", "Export B" }, SchedulerSettings.Load(Store).Schedules.Select(s => s.Name));

                        select("Export A");
                        // Messages are pumped until Run now is enabled again, taken as the end of
                        // the run, or until 60 seconds pass.
                        Item(form, "btnRunNow").PerformClick();
                        var clock = Stopwatch.StartNew();
                        while (!Item(form, "btnRunNow").Enabled && clock.Elapsed < TimeSpan.FromSeconds(60)) Application.DoEvents();
                        form.Close();
                    }
                    // The export begins with the column header line and then alice's row.
                    Assert.StartsWith("Account Name,Name,Last Logon\r\nalice,Alice Smith,", File.ReadAllText(file));
                    var ran = SchedulerSettings.Load(Store).Schedules;
                    Assert.Equal("Export completed successfully.", ran[0].LastMessage);
                    Assert.True(string.IsNullOrEmpty(ran[0].LastError));
                    // The run saved a success message, no error and a last-run time within the
                    // last minute, while "Export B" still has no last-run date.
                    Assert.InRange(ran[0].Trigger.LastRunDate.Value, DateTime.Now.AddMinutes(-1), DateTime.Now);
                    Assert.Null(ran[1].Trigger.LastRunDate);
                });
            }
        }

        [Fact]
        public void SmtpSettingsSendATestMailAndOKSavesThemInTheStore()
        {
            var mail = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            int port;
            var smtp = SchedulingTests.StartSmtp(mail, out port);
            // Starting at true means the assert below holds only if the recipient dialog was seen
            // with Send disabled.
            bool sendBeforeTyping = true;
            try
            {
                Restoring(Store, () =>
                {
                    using (var form = ShowMainWindow())
                    {
                        ClickAnswering(form, "btnEmailSettings",
                            Dialog<SchedulerEmailSettings>(d =>
                            {
                                Field<TextEdit>(d, "txtSendersEmail").Text = "scheduler@example.com";
                                Field<TextEdit>(d, "txtSendersName").Text = "Scheduler";
                                Field<TextEdit>(d, "txtSMTPServer").Text = "127.0.0.1";
                                Field<SpinEdit>(d, "sePortNumber").Value = port;
                                return "btnSendTestEmail";
                            }),
                            Dialog<TestEmailRecipientDialog>(d =>
                            {
                                // Send is read before an address is typed, then the address is
                                // filled in.
                                sendBeforeTyping = Field<SimpleButton>(d, "btnSend").Enabled;
                                Field<TextEdit>(d, "txtEmailAddress").Text = "admin@example.com";
                                return "btnSend";
                            }),
                            MessageBoxButton("Information", "OK"),
                            Dialog<SchedulerEmailSettings>(d => "btnOK"));
                        form.Close();
                    }

                    Assert.False(sendBeforeTyping); // no address yet
                    var eml = File.ReadAllText(Directory.GetFiles(mail).Single());
                    Assert.Contains("Subject: True Last Logon test e-mail", eml);
                    Assert.Contains("admin@example.com", eml);
                    var saved = SchedulerSettings.Load(Store).EmailSettings;
                    Assert.Equal("scheduler@example.com", saved.EmailFromAddress);
                    Assert.Equal("Scheduler", saved.EmailFromName);
                    Assert.Equal("127.0.0.1", saved.SMTPHost);
                    Assert.Equal(port, saved.SMTPPort);
                });
            }
            finally
            {
                // The SMTP process is killed and its mail directory removed even when an assert
                // fails.
                smtp.Kill();
                if (Directory.Exists(mail)) Directory.Delete(mail, true);
            }
        }

        [Fact]
        public void MadeUpLicenceIsRefusedAndTheWindowStaysInTrial()
        {
            Restoring(Utilities.GetFullPathRelativeToAssembly("License.xml"), () =>
            {
                using (var form = ShowMainWindow())
                {
                    ClickAnswering(form, "btnLicenseActivator",
                        Dialog<LicenseDialog>(d =>
                        {
                            // The signature is made up, so activation is expected to fail with an
                            // error message.
                            Field<MemoEdit>(d, "memoSignature").Text = "MadeUpSignatureAAAABBBBCCCC==";
                            return "btnActivate";
                        }),
                        MessageBoxButton("Error", "OK"),
                        // still open after the refusal
                        Dialog<LicenseDialog>(d => "btnCancel"));

                    // After the refusal the program is not in full-version mode and the window
                    // title still says Trial.
                    Assert.False(Utilities.IsFullVersion);
                    Assert.Contains("Trial", form.Text);
                    form.Close();
                }
            });
        }

        [Fact]
        public void GlobalSettingsClearTheOUHistory()
        {
            // The application's Settings class is found by name in the program's assembly, and its
            // static Default property is read.
            var settings = (ApplicationSettingsBase)typeof(FrmMain).Assembly.GetType("TrueLastLogon.Properties.Settings").GetProperty("Default").GetValue(null);
            var history = (OUHistory)settings["OUsHistory"];
            // ToList copies the entries so the history can be put back even after the test clears
            // it.
            var original = history.ToList();
            try
            {
                history.Insert(0, "OU=Staff,DC=corp,DC=local");
                settings.Save();
                using (var form = ShowMainWindow())
                {
                    var ous = Field<ComboBoxEdit>(form, "cbOUs");
                    Assert.NotEmpty(ous.Properties.Items);
                    ClickAnswering(form, "btnSettings",
                        Dialog<GlobalSettings>(d => "btnClearOUsHistory"),
                        MessageBoxButton("Confirmation", "Yes"),
                        Dialog<GlobalSettings>(d => "btnOK"));

                    Assert.Empty(ous.Properties.Items);
                    form.Close();
                }
                // Reload discards the in-memory values and reads the saved ones, so the empty
                // history proves the clearing was saved.
                settings.Reload();
                Assert.Empty((OUHistory)settings["OUsHistory"]);
            }
            finally
            {
                // The history is fetched again after Reload, then refilled with the saved entries
                // and saved.
                history = (OUHistory)settings["OUsHistory"];
                history.Clear();
                history.AddRange(original);
                settings.Save();
            }
        }
    }
}
