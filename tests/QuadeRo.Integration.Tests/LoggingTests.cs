/*
 * Tests the static Logging class by reading back what it writes to the Application event log.
 * Under Mono, each test points the event log at its own temp folder, so the entries read are only
 * that test's. Dispose puts back the saved LoggingLevel, clears the variable and deletes the
 * folder. WriteEachAt writes one message of each kind at a given level and returns only the
 * entries that call added.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace QuadeRo.Integration.Tests
{
    /// <summary>
    /// Under Mono, MONO_EVENTLOG_TYPE=local:&lt;folder&gt; makes EventLog write its entries as files
    /// in that folder, and EventLog's Entries reads them back.
    /// </summary>
    public class LoggingTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets its own event store folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "eventlog-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// LoggingLevel is static and shared by every test, so its value is saved here and put back
        /// in Dispose.
        /// </summary>
        readonly Logging.LogLevel level = Logging.LoggingLevel;

        public LoggingTests()
        {
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", "local:" + folder);
        }

        public void Dispose()
        {
            Logging.LoggingLevel = level;
            Environment.SetEnvironmentVariable("MONO_EVENTLOG_TYPE", null);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        static string[] Written()
        {
            // Until something is written the log may not exist, and that case reads as no entries.
            if (!EventLog.Exists("Application")) return new string[0];
            using (var log = new EventLog("Application"))
            {
                return log.Entries.Cast<EventLogEntry>()
                    .Where(e => e.Source == Logging.SOURCE)
                    .Select(e => $"{e.EntryType}:{e.Message}")
                    .ToArray();
            }
        }

        static string[] WriteEachAt(Logging.LogLevel level)
        {
            string[] before = Written();
            Logging.LoggingLevel = level;
            Logging.Error($"error at {level}");
            Logging.Warning($"warning at {level}");
            Logging.Information($"information at {level}");
            new Exception($"exception at {level}").LogToEventLog();
            // Skipping the earlier count assumes entries come back in the order they were written.
            return Written().Skip(before.Length).ToArray();
        }

        [Fact]
        public void EachLevel_WritesItsOwnMessagesAndThoseAbove()
        {
            // Each level keeps its own messages and those more severe. Trace keeps all four,
            // Warning drops information, and Error keeps only errors. Exceptions are written at
            // every level, including ExceptionOnly, always as Error entries.
            Assert.Equal(new[] { "Error:error at Trace", "Warning:warning at Trace", "Information:information at Trace", "Error:exception at Trace" },
                WriteEachAt(Logging.LogLevel.Trace));
            Assert.Equal(new[] { "Error:error at Warning", "Warning:warning at Warning", "Error:exception at Warning" },
                WriteEachAt(Logging.LogLevel.Warning));
            Assert.Equal(new[] { "Error:error at Error", "Error:exception at Error" },
                WriteEachAt(Logging.LogLevel.Error));
            Assert.Equal(new[] { "Error:exception at ExceptionOnly" },
                WriteEachAt(Logging.LogLevel.ExceptionOnly));
        }

        [Fact]
        public void LogToEventLog_MinesInnerExceptions()
        {
            var x = new Exception("A", new Exception("B", new Exception("C")));

            x.LogToEventLog();
            x.LogToEventLog("Import failed");

            // Each inner exception goes on a new line with one more asterisk per level of depth.
            // When a message is given, it comes first, then a blank line and "Exception detail:",
            // then the chain.
            Assert.Equal(new[] { "Error:A\n*B\n**C", "Error:Import failed\n\nException detail:\nA\n*B\n**C" }, Written());
        }
    }
}
