/*
 * Sets the thread culture, parses the command line, optionally starts file logging, applies a
 * command-line language override, loads column settings and runs the main form. Any exception from
 * these steps is logged and shown in an error box, and the exit message is logged in both cases.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TrueLastLogon.Configuration;
using TrueLastLogon.Forms;
using System.Globalization;
using System.Threading;
using DevExpress.XtraEditors;
using TrueLastLogon.CommandLine;
using TrueLastLogon.Tracing;
using TrueLastLogon.Helpers;
using TrueLastLogon.Properties;

namespace TrueLastLogon {
    /// <summary>
    /// The main class: the application's entry point.
    /// </summary>
    static class Program {

        /// <summary>
        /// The application's entry point.
        /// </summary>
        [STAThread]
        static void Main() {

            try {

                // Both cultures get the configured default first, so it stays in effect unless a
                // command-line language replaces it below.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.DefaultLanguage); // DateTime format

                string[] commandLineParams = Environment.GetCommandLineArgs(); // Read arguments

                CommandLineArgs commandLineArgs = CommandLineArgs.Parse(commandLineParams); // Parse arguments

                // Logging starts if either the parsed arguments or the settings ask for it; a null
                // parse result leaves the decision to the settings alone.
                if ((commandLineArgs != null && commandLineArgs.EnableLogging) || Settings.Default.EnableLogging) {
                    Logger.StartLogging(System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Settings.Default.LogPath), Settings.Default.LogFileName));
                }

                Logger.Write("Application starting...");

                Logger.Write("Command line arguments: {0}", string.Join(" ", commandLineParams)); // Arguments

                // A null or empty language keeps the default culture set earlier.
                if (commandLineArgs != null && !string.IsNullOrEmpty(commandLineArgs.Language)) {
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(commandLineArgs.Language); // DateTime format for command line run
                }

                // Load the columns settings file
                ColumnsSettings columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmMain(commandLineArgs, columnsSettings));
            }
            catch (Exception ex) {
                Logger.Write(ex);

                string errorMessage = ex.Message;
                // Only one level is unwrapped: the inner exception's message replaces the outer
                // one.
                if (ex.InnerException != null) errorMessage = ex.InnerException.Message;
                XtraMessageBox.Show(errorMessage, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after the main form closes or after an error has been shown.
            Logger.Write("Application exiting...");

        }
    }
}
