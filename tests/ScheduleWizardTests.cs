/*
 * The schedule wizard as the scheduler page uses it: a schedule filled in on the wizard's pages,
 * read back through CurrentSchedule (GetScheduleFromControls), saved to a schedule store and
 * loaded again, then edited, which keeps its run history; and its reports drop-down's labels and
 * group caption.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using TrueLastLogon.Configuration;
using TrueLastLogon.Dialogs;
using TrueLastLogon.Exporting;
using TrueLastLogon.Helpers;
using TrueLastLogon.Reporting;
using TrueLastLogon.Scheduling;
using TrueLastLogon.Scheduling.Triggers;
using Xunit;

namespace TrueLastLogon.Tests
{
    public class ScheduleWizardTests
    {
        /// <summary>
        /// Reads a private instance field of the wizard by name through reflection and casts it to
        /// T; a missing field makes GetField return null and GetValue throw, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Control<T>(ScheduleWizard wizard, string name)
        {
            return (T)typeof(ScheduleWizard).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard);
        }

        [Fact]
        public void WeeklyCsvExportMadeInTheWizardIsSavedToTheStore()
        {
            // Loaded from ColumnsSettings.xml beside the test assembly and handed to both wizards,
            // the new one and the one that edits.
            var columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml"));
            // A GUID-named file in the temp folder, so that runs never share a store; it is
            // deleted as soon as the schedule has been loaded back.
            var store = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            Schedule made;
            // Only the Type is set on each report, so the labels checked below can come from
            // nothing else.
            var reports = new List<Report> { new Report { Type = ReportType.UsersWithPassExpireIn14Days }, new Report { Type = ReportType.UsersWithPassExpireIn21Days } };
            using (var wizard = new ScheduleWizard(ScheduleWizard.ScheduleWizardMode.AddNew, columnsSettings, reports))
            {
                // the reports drop-down: a label of its own for each report, and the computers' group caption (4th row) drawn in its row
                var reportsBox = Control<ComboBoxEdit>(wizard, "cbReports");
                // Skip(1) passes over the drop-down's first item; the two reports are expected at
                // items 1 and 2, in the order of the list.
                Assert.Equal(new[] { "Users whose password expires in 14 days", "Users whose password expires in 21 days" }, reportsBox.Properties.Items.Cast<object>().Skip(1).Take(2).Select(i => i.ToString()));
                // Relies on the editor's first child control being the WinForms ComboBox that
                // draws the rows.
                var list = (System.Windows.Forms.ComboBox)reportsBox.Controls[0];
                using (var image = new Bitmap(200, 80))
                using (var graphics = Graphics.FromImage(image))
                {
                    graphics.Clear(Color.White);
                    // Draws item 3 straight through the protected OnDrawItem into the band y 60 to
                    // 80 of a white 200×80 bitmap, so anything drawn outside that band shows up in
                    // the check below.
                    typeof(System.Windows.Forms.ComboBox).GetMethod("OnDrawItem", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list,
                        new object[] { new System.Windows.Forms.DrawItemEventArgs(graphics, list.Font, new Rectangle(0, 60, 200, 20), 3, System.Windows.Forms.DrawItemState.None) });
                    // Counts pixels whose red channel is under 100, dark enough to be text, over
                    // rows top to top+height across the full width; textPixels(0, 60) scans rows 0
                    // to 59.
                    Func<int, int, int> textPixels = (top, height) => Enumerable.Range(top, height).Sum(y => Enumerable.Range(0, 200).Count(x => image.GetPixel(x, y).R < 100));
                    Assert.Equal(0, textPixels(0, 60));
                    Assert.NotEqual(0, textPixels(60, 20));
                }

                Control<TextEdit>(wizard, "txtScheduleName").Text = "Weekly logons";
                Control<ComboBoxEdit>(wizard, "cbDomains").EditValue = "a.test";
                Control<ComboBoxEdit>(wizard, "cbOUs").EditValue = "OU=Staff,DC=a,DC=test";
                Control<RadioGroup>(wizard, "rbgTriggerType").EditValue = typeof(WeeklyTrigger);
                // The second item is checked, and Monday is expected below, so that item stands
                // for Monday.
                Control<CheckedListBoxControl>(wizard, "clsWeeklyDaysOfTheWeek").Items[1].CheckState = System.Windows.Forms.CheckState.Checked;
                Control<ButtonEdit>(wizard, "txtFile").Text = "/tmp/logons.csv";
                // Read before the using block disposes the wizard.
                made = wizard.CurrentSchedule;
            }

            var settings = new SchedulerSettings();
            settings.Schedules.Add(made);
            settings.Save(store);
            // Find returns null when no loaded schedule has this ID, and the cast throws if it is
            // not an ExportSchedule.
            var saved = (ExportSchedule)SchedulerSettings.Load(store).Schedules.Find(s => s.ID == made.ID);
            File.Delete(store);

            Assert.NotEqual(Guid.Empty, made.ID);
            Assert.Equal("Weekly logons", saved.Name);
            Assert.True(saved.Enabled);
            Assert.Equal("a.test", saved.Query.DomainName);
            Assert.Equal(new[] { "OU=Staff,DC=a,DC=test" }, saved.Query.OUs);
            var trigger = Assert.IsType<WeeklyTrigger>(saved.Trigger);
            Assert.Equal(DaysOfTheWeek.Monday, trigger.DaysOfTheWeek);
            // The first run is worked out from the checked day: a Monday that is still to come.
            Assert.Equal(DayOfWeek.Monday, trigger.FirstRunDate.DayOfWeek);
            Assert.True(trigger.FirstRunDate > DateTime.Now);
            var file = Assert.IsType<CSVExportInfo>(saved.ExportInfo);
            Assert.Equal(FileExportOption.SaveToFile, file.ExportOptions);
            Assert.Equal("/tmp/logons.csv", file.FilePath);

            saved.Trigger.LastRunDate = DateTime.Now.AddHours(-1);
            saved.LastMessage = "Export failed.";
            saved.LastError = "The file could not be written.";
            // Run history is put on the loaded schedule before the edit wizard gets it, so that
            // only the file path changes between what goes in and what comes out.
            using (var wizard = new ScheduleWizard(ScheduleWizard.ScheduleWizardMode.EditExisting, columnsSettings, new List<Report>()) { CurrentSchedule = saved })
            {
                Control<ButtonEdit>(wizard, "txtFile").Text = "/tmp/other.csv";
                Schedule edited = wizard.CurrentSchedule;
                Assert.Equal(saved.Trigger.LastRunDate, edited.Trigger.LastRunDate);
                Assert.Equal("Export failed.", edited.LastMessage);
                Assert.Equal("The file could not be written.", edited.LastError);
            }
        }
    }
}
