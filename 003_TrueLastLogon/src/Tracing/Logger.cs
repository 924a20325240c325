/*
 * Sends tracing to a file through one TextWriterTraceListener, found by its fixed name in the
 * shared Trace.Listeners collection, and writes messages and exceptions to the Windows event log.
 * StartLogging adds that listener only if none with the name exists, and stores the file path in
 * its attributes so GetLogFilePath can report it; StopLogging looks it up by the same name, then
 * removes and closes it. The Write overloads put a timestamp on each text and pass it to
 * Trace.WriteLine, so it reaches every registered listener, not only this file. Exceptions are
 * turned into text by GetExceptionInfo first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace TrueLastLogon.Tracing
{
    public static class Logger
    {
        public const string TraceListenerName = "TrueLastLogon";
        public const string DefaultEventLogSource = "True Last Logon";
        public const string EventLogName = "Application";

        public static void StartLogging(string filePath)
        {
            // The folder is created before the enabled check, so it is made even when logging is
            // already on. GetDirectoryName returns null for a root path, hence the null test.
            var folderPath = Path.GetDirectoryName(filePath);
            if (folderPath != null && !Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            // If a listener already exists, the earlier file stays in use and the new path is
            // ignored.
            if (IsLoggingEnabled())
                return;

            var logListener = new TextWriterTraceListener(filePath, TraceListenerName);
            // Kept on the listener so GetLogFilePath can read the path back later.
            logListener.Attributes["FILENAME"] = filePath;

            Trace.Listeners.Add(logListener);
            // Each write goes to the file at once, so nothing buffered is lost if the process ends
            // early.
            Trace.AutoFlush = true;
        }

        public static void StopLogging()
        {
            var traceListener = GetTraceListener();
            if (traceListener == null)
                return;

            Trace.Listeners.Remove(traceListener);
            // Closing releases the log file.
            traceListener.Close();
            traceListener.Dispose();
        }

        public static bool IsLoggingEnabled()
        {
            return GetTraceListener() != null;
        }

        public static string GetLogFilePath()
        {
            var traceListener = GetTraceListener();
            if (traceListener == null)
                return null;

            return traceListener.Attributes["FILENAME"];
        }

        private static TraceListener GetTraceListener()
        {
            // Matches on the listener name, and the first match wins.
            foreach (TraceListener traceListener in Trace.Listeners)
            {
                if (traceListener.Name == TraceListenerName)
                    return traceListener;
            }

            return null;
        }

        public static void Write(string message)
        {
            // Prefixes the local time, formatted by the current culture, before the text.
            Trace.WriteLine(string.Format("{0}: {1}", DateTime.Now, message));
        }

        public static void Write(string format, params object[] args)
        {
            Write(string.Format(format, args));
        }

        public static void Write(Exception ex)
        {
            Write(GetExceptionInfo(ex));
        }

        public static void WriteToEventLog(Exception ex)
        {
            WriteToEventLog(GetExceptionInfo(ex), DefaultEventLogSource, EventLogEntryType.Error);
        }

        public static void WriteToEventLog(Exception ex, string source)
        {
            WriteToEventLog(GetExceptionInfo(ex), source, EventLogEntryType.Error);
        }

        public static void WriteToEventLog(string message)
        {
            WriteToEventLog(message, DefaultEventLogSource, EventLogEntryType.Information);
        }

        public static void WriteToEventLog(string message, EventLogEntryType entryType)
        {
            WriteToEventLog(message, DefaultEventLogSource, entryType);
        }

        public static void WriteToEventLog(string message, string source, EventLogEntryType entryType)
        {
            // Creating a missing source registers it under the Application log. SourceExists and
            // CreateEventSource usually need administrative rights.
            if (!EventLog.SourceExists(source))
                EventLog.CreateEventSource(source, EventLogName);

            EventLog.WriteEntry(source, message, entryType);
        }

        private static string GetExceptionInfo(Exception ex)
        {
            // A null exception gives an empty string, so an empty entry is written.
            if (ex == null)
                return String.Empty;

            var sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine("Exception Information:");
            sb.AppendLine("--------------------------------------------------");
            sb.Append("Type: ");
            sb.AppendLine(ex.GetType().FullName);
            sb.Append("Message: ");
            sb.AppendLine(ex.Message);
            sb.AppendLine("Stack Trace: ");
            sb.AppendLine(ex.StackTrace);
            sb.AppendLine("--------------------------------------------------");

            // Recurses through the InnerException chain, so every level appears with the outermost
            // first.
            if (ex.InnerException != null)
            {
                sb.AppendLine("Inner exception");
                sb.AppendLine(GetExceptionInfo(ex.InnerException));
            }

            return sb.ToString();
        }
    }
}
