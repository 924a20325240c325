/*
 * The licence page's Backup and Restore buttons as a user clicks them in the main window: the columns
 * file and the schedule store go into one file through the save dialog, and a restore through the open
 * dialog puts both back. The dialogs and the message boxes are accepted as a user would.
 */
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;
using Xunit;

namespace TrueLastLogon.Tests
{
    public class GuiSchedulerTests
    {
        private static T Field<T>(FrmMain form, string name)
        {
            return (T)typeof(FrmMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void BackupThenRestorePutsTheColumnsAndTheSchedulesBack()
        {
            string columnsPath = Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml");
            string storePath = Utilities.GetFullPathRelativeToAssembly("SchedulerSettings.xml");
            string columnsText = File.ReadAllText(columnsPath), storeText = File.ReadAllText(storePath);
            int columnCount = ColumnsSettings.Load(columnsPath).Columns.Count;
            // The file dialogs remember their last folder, so this one stays (only the backup goes).
            string folder = Path.Combine(Path.GetTempPath(), "tll-gui-backup");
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
                        foreach (Form open in Application.OpenForms)
                        {
                            if (open == form || !open.Modal) continue;
                            if (open.AcceptButton != null) open.AcceptButton.PerformClick(); else open.Close();
                            break;
                        }
                    };
                    form.Show();
                    timer.Start();
                    Field<SaveFileDialog>(form, "saveFileDialog").InitialDirectory = folder;

                    Field<BarButtonItem>(form, "btnBackup").PerformClick();
                    string backup = Directory.GetFiles(folder)[0];

                    new SchedulerSettings().Save(storePath);
                    File.WriteAllText(columnsPath, "<ColumnsSettings />");
                    Field<OpenFileDialog>(form, "openFileDialog").InitialDirectory = folder;
                    Field<OpenFileDialog>(form, "openFileDialog").FileName = backup;
                    Field<BarButtonItem>(form, "btnRestore").PerformClick();
                    timer.Stop();
                    form.Close();
                }

                Assert.Equal("Backed up", SchedulerSettings.Load(storePath).Schedules[0].Name);
                Assert.Equal(columnCount, ColumnsSettings.Load(columnsPath).Columns.Count);
            }
            finally
            {
                File.WriteAllText(columnsPath, columnsText);
                File.WriteAllText(storePath, storeText);
                foreach (string file in Directory.GetFiles(folder)) File.Delete(file);
            }
        }
    }
}
