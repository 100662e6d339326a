/*
 * Tests how ApplicationLogger writes its log file. Each test runs against a missing data folder:
 * the constructor moves any existing folder to a uniquely named one, and Dispose removes what the
 * test wrote and moves the original back. Lines reads a log back and reduces each JSON entry to
 * "Level Code Message", so the tests compare short strings. Errors are expected in the file at
 * once, while the other levels show up only after a delay.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Newtonsoft.Json.Linq;
using Xunit;

namespace QuadeRo.Integration.Tests
{
    /// <summary>
    /// Each test starts with no "Dralenex Tenpin" folder; the one found, which IntegrationConfig
    /// writes in, is moved aside and put back after.
    /// </summary>
    public class ApplicationLoggerTests : IDisposable
    {
        readonly string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dralenex Tenpin");
        readonly string aside;

        public ApplicationLoggerTests()
        {
            // The random suffix keeps the moved-aside folder from clashing with any folder that
            // already exists.
            aside = folder + "." + Guid.NewGuid().ToString("N");
            if (Directory.Exists(folder)) Directory.Move(folder, aside);
        }

        public void Dispose()
        {
            // The test's folder is deleted before the saved one is moved back, because
            // Directory.Move fails when the destination already exists.
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            if (Directory.Exists(aside)) Directory.Move(aside, folder);
        }

        /// <summary>
        /// Each line is "{time}: {JSON}"; this gives "Level Code Message" a line.
        /// </summary>
        string[] Lines(string name)
        {
            // FileShare.ReadWrite lets the file be opened while the logger may still hold it open
            // for writing.
            using (var stream = new FileStream(Path.Combine(folder, name + ".log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                // RemoveEmptyEntries drops the empty piece left after the final line break.
                // Cutting at IndexOf(": {") + 2 starts the text at the brace, so any colons inside
                // the time prefix are skipped. For example, "10:15:02: {...}" parses from "{".
                return reader.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(line => JObject.Parse(line.Substring(line.IndexOf(": {") + 2)))
                    .Select(json => $"{json["Level"]} {json["Code"]} {json["Message"]}")
                    .ToArray();
            }
        }

        [Fact]
        public void Error_CreatesTheFolderAndWritesAtOnce()
        {
            // A new logger always begins with an "Initialising logging" entry at level 1 with code
            // 0, so every expected list starts with it.
            var logger = new ApplicationLogger("LaneScorer", "1.0");

            logger.Error("Lane 3 offline", 42);
            Assert.Equal(new[] { "1 0 Initialising logging", "3 42 Lane 3 offline" }, Lines("LaneScorer"));

            // An exception with inner exceptions gives one entry per exception, outermost first,
            // and each entry carries the same code, 7.
            logger.Error(new Exception("A", new Exception("B", new Exception("C"))), 7);
            Assert.Equal(new[] { "1 0 Initialising logging", "3 42 Lane 3 offline", "3 7 A", "3 7 B", "3 7 C" }, Lines("LaneScorer"));
        }

        [Fact]
        public void OtherLevels_WaitForTheTimer()
        {
            var logger = new ApplicationLogger("Queued", "1.0");
            logger.Error("first");

            logger.Warning("oil pattern changed", 1);
            logger.Information("squad started", 2);
            logger.Debug("frame read", 3, "(12.5,13.0)");
            // Right after the calls, only the initial entry and the error are on disk; the
            // warning, information and debug entries are still queued.
            Assert.Equal(2, Lines("Queued").Length);

            // The loop checks every 100 ms for up to 6 seconds. The expected levels are 2 for
            // Warning, 1 for Information and 0 for Debug. The extra argument given to Debug does
            // not appear in Message.
            var stopwatch = Stopwatch.StartNew();
            while (Lines("Queued").Length < 5 && stopwatch.Elapsed < TimeSpan.FromSeconds(6)) Thread.Sleep(100);
            Assert.Equal(new[] { "1 0 Initialising logging", "3 0 first", "2 1 oil pattern changed", "1 2 squad started", "0 3 frame read" },
                Lines("Queued"));
        }
    }
}
