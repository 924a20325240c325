/*
 * The main window as Program starts it: the columns settings loaded, FrmMain created with the parsed
 * command line and loaded, showing its ribbon pages, its empty results grid and the trial state.
 */
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Configuration;
using TrueLastLogon.Forms;
using TrueLastLogon.Helpers;
using Xunit;

namespace TrueLastLogon.Tests
{
    public class GuiMainTests
    {
        [Fact]
        public void MainWindowOpensWithItsRibbonPages()
        {
            var columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly("ColumnsSettings.xml"));
            var commandLineArgs = CommandLineArgs.Parse(new[] { "TrueLastLogon.exe" });

            using (var form = new FrmMain(commandLineArgs, columnsSettings))
            {
                form.Show();
                Application.DoEvents();

                var pages = form.Ribbon.Pages.Cast<RibbonPage>().Select(page => page.Text).ToArray();
                Assert.Equal(new[] { "Query", "Quick Filters", "Actions", "Export", "Scheduler", "License" }, pages);
                Assert.False(Utilities.IsFullVersion);
                Assert.Contains("Trial", form.Text);

                form.Close();
            }
        }
    }
}
