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
    /// Главный класс. Точка входа в приложение.
    /// </summary>
    static class Program {

        /// <summary>
        /// Точка входа в приложение.
        /// </summary>
        [STAThread]
        static void Main() {

            try {

                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.DefaultLanguage); // DateTime format

                string[] command_line_params = Environment.GetCommandLineArgs(); // Read arguments

                CommandLineArgs command_line_args = CommandLineArgs.Parse(command_line_params); // Pars arguments

                if ((command_line_args != null && command_line_args.EnableLogging) || Settings.Default.EnableLogging) { // Command line work !
                    Logger.StartLogging(System.IO.Path.Combine(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Settings.Default.LogPath), Settings.Default.LogFileName)); // device Logging !
                }

                Logger.Write("Application starting...");

                Logger.Write("Command line arguments: {0}", string.Join(" ", command_line_params)); // Arguments

                if (command_line_args != null && !string.IsNullOrEmpty(command_line_args.Language)) {
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(command_line_args.Language); // DateTime format for command line run
                }

                // Загрузка и обработка файла параметров столбцов
                ColumnsSettings columns_settings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly(Settings.Default.ColumnsSettingsFilePath));

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FrmMain(command_line_args, columns_settings));
            }
            catch (Exception ex) {
                Logger.Write(ex);

                string error_message = ex.Message;
                if (ex.InnerException != null) error_message = ex.InnerException.Message;
                XtraMessageBox.Show(error_message, Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            Logger.Write("Application exiting...");

        }
    }
}
