/*
 * Writes messages to the Windows event log under the source name in SOURCE. Error, Warning and
 * Information calls are filtered by the shared static LoggingLevel. The exception extension
 * methods always write Error entries and flatten the inner-exception chain into one message.
 * SOURCE and LoggingLevel are mutable static state, so callers set them before logging.
 */
using System;
using System.Diagnostics;

namespace QuadeRo.Integration
{
    public static class Logging
    {
        public static string SOURCE = "QuadeRo: Unknown Product";
        static string LOG = "Application";
        /// <summary>
        /// The guards compare levels with &gt;, so a level writes its own messages and those above
        /// it, and ExceptionOnly writes neither. This declaration order is part of the filtering
        /// rule. Reordering members changes which messages are written.
        /// </summary>
        public enum LogLevel { Trace, Information, Warning, Error, ExceptionOnly }
        public static LogLevel LoggingLevel = LogLevel.Warning;

        public static void Error(string message)
        {
            // With the default Warning level, Warning > Error is false, so errors are written.
            if (LoggingLevel > LogLevel.Error) return;
            EventLog.WriteEntry(SOURCE, message, EventLogEntryType.Error);
        }

        public static void Warning(string message)
        {
            if (LoggingLevel > LogLevel.Warning) return;
            EventLog.WriteEntry(SOURCE, message, EventLogEntryType.Warning);
        }


        public static void Information(string message)
        {
            if (LoggingLevel > LogLevel.Information) return;
            EventLog.WriteEntry(SOURCE, message, EventLogEntryType.Information);
        }

        /// <summary>
        /// This has no level check, so exceptions are still written at ExceptionOnly.
        /// </summary>
        public static void LogToEventLog(this Exception x)
        {
            string message = MineExceptionMessages(x);
            EventLog.WriteEntry(SOURCE, message, EventLogEntryType.Error);
        }

        public static void LogToEventLog(this Exception x, string message)
        {
            string innerMessage = MineExceptionMessages(x);
            EventLog.WriteEntry(SOURCE, string.Format("{0}\n\nException detail:\n{1}", message, innerMessage), EventLogEntryType.Error);
        }

        /// <summary>
        /// Each inner exception adds a line whose star prefix grows by one per depth. For example,
        /// outer A, inner B and innermost C give "A\n*B\n**C".
        /// </summary>
        static string MineExceptionMessages(Exception x)
        {
            var message = x.Message;
            var marker = "*";
            var innerexception = x.InnerException;
            while (innerexception != null)
            {
                message += "\n" + marker + innerexception.Message;
                innerexception = innerexception.InnerException;
                marker += "*";
            }
            return message;
        }
    }
}
