/*
 * Entry point of the command-line tool. It sets the license flag and culture, refuses extra
 * switches when a schedule is requested, and parses the arguments, showing help when none are
 * given. It then optionally starts file logging, applies any /lang culture, loads column settings
 * and hands everything to CommandLineManager. Any exception is logged, its message is written to
 * standard error and the exit code becomes 1; success sets 0.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Linq;

using TrueLastLogon.Configuration;
using TrueLastLogon.Helpers;
using TrueLastLogon.Tracing;
using TrueLastLogonCLI.CommandLine;

namespace TrueLastLogonCLI
{
    public static class StringExtensions
    {
        /// <summary>
        /// Substring test that honours the given comparison; IndexOf returns -1 when the text is
        /// absent.
        /// </summary>
        public static bool Contains(this String source, String toCheck, StringComparison comp)
        {
            return source.IndexOf(toCheck, comp) >= 0;
        }
    }

    class Program
    {
        static void Main()
        {
            try
            {
                Utilities.IsFullVersion = Utilities.IsLicensedVersion();

                // Messages printed before parsing, such as the extra-argument error and help, use
                // this default language; /lang overrides it only later.
                Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(Properties.Settings.Default.DefaultLanguage);

                // The first element is the executable path, and both IsOtherArgExist and Parse
                // count it.
                string[] args = Environment.GetCommandLineArgs();

                if (IsOtherArgExist(args))
                {
                    Console.WriteLine(Properties.Resources.ErrorOtherArgsNotAllowed);
                    return;
                }

                CommandLineArgs commandLineArgs = CommandLineArgs.Parse(args);

                if (commandLineArgs == null)
                {
                    Console.WriteLine(Properties.Resources.Help);
                    return;
                }

                if (commandLineArgs.EnableLogging)
                {
                    Logger.StartLogging(
                        Path.Combine(
                            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), Properties.Settings.Default.LogPath),
                            Properties.Settings.Default.LogFileName));
                }

                Logger.Write("Application starting..");

                // Any argument starting with /password, in any case, is masked before the line is
                // logged.
                Logger.Write("Command line arguments: {0}", String.Join(" ", args.Select(arg => arg.StartsWith("/password", StringComparison.OrdinalIgnoreCase) ? "/password:*****" : arg)));

                if (!String.IsNullOrEmpty(commandLineArgs.Language))
                {
                    Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(commandLineArgs.Language);
                }

                ColumnsSettings columnsSettings = ColumnsSettings.Load(Utilities.GetFullPathRelativeToAssembly(Properties.Settings.Default.ColumnsSettingsFilePath));

                CommandLineManager.ExecuteCommandLineArgs(commandLineArgs, columnsSettings);

                Environment.ExitCode = 0;
            }
            catch (Exception ex)
            {
                Logger.Write(ex);
                Console.Error.Write("{0}: {1}", Properties.Resources.Error, ex.Message);
                Environment.ExitCode = 1;
            }

            Logger.Write("Application exiting..");
        }

        /// <summary>
        /// Restricts only runs where some argument contains /schedule, in any case. Counting the
        /// executable path, two elements pass, four or more fail, and three pass only if one is
        /// exactly /log. So app.exe /schedule:Nightly /log passes, while /LOG or /log:x fails,
        /// because List.Contains compares exactly.
        /// </summary>
        static bool IsOtherArgExist(IEnumerable<string> args)
        {
            bool isOtherArgExists = false;

            List<string> argsList = args.ToList();

            // other arguments are not allowed while creating schedule in windows task scheduler
            if (argsList.Any(arg => arg.Contains("/schedule", StringComparison.OrdinalIgnoreCase)))
            {
                if (argsList.Count > 3)
                    isOtherArgExists = true;
                else if (argsList.Count == 3)
                    isOtherArgExists = !argsList.Contains("/log");
            }

            return isOtherArgExists;
        }
    }
}
