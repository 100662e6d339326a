/*
 * Buffers log messages in memory and appends them to a per-application file under the common
 * application data folder, one line per message: a timestamp, then the message as JSON. Messages
 * are added under queueLock, and a two-second repeating timer flushes the queue when it is
 * non-empty. Both Error overloads flush at once instead of waiting for the timer. A flush holds
 * the same lock while writing, writes in LogTime order and removes each message once it is
 * written.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Timers;

namespace QuadeRo.Integration
{
    public class ApplicationLogger
    {
        private string applicationName = "(undefined Dralenex Tenpin product)";
        private string applicationVersion = "(undefined version)";
        /// <summary>
        /// The only constructor replaces this with {name}.log in the same folder, so this value is
        /// just the field's starting state.
        /// </summary>
        private string logFileName =
            Path.Combine(
                      Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                      "Dralenex Tenpin",
                      "catchall.log");

        private List<LogMessage> messageQueue = new List<LogMessage>();
        private object queueLock = new object();
        /// <summary>
        /// Fires every 2000 ms and keeps firing because AutoReset is true; Elapsed runs on
        /// thread-pool threads, which is why all queue changes go through queueLock.
        /// </summary>
        private Timer flushTimer = new Timer(2000) { AutoReset = true };

        public ApplicationLogger(string name, string version)
        {
            applicationName = $"Dralenex Tenpin: {name}";
            applicationVersion = version;
            logFileName = Path.Combine(
                      Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                      "Dralenex Tenpin",
                      $"{name}.log");
            // Creates the folder if it is missing, so the first append by StreamWriter does not
            // fail; an existing folder is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(logFileName));
            EnqueueMessage(new LogMessage(LogLevel.Information, "Initialising logging"));

            // The timer starts only after the first message is queued and the path is set.
            flushTimer.Elapsed += FlushTimer_Elapsed;
            flushTimer.Start();
        }

        private void FlushTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Skips opening the file when nothing is waiting.
            if (messageQueue.Count > 0)
            {
                FlushLogQueue();
            }
        }

        private void EnqueueMessage(LogMessage message)
        {
            lock (queueLock)
            {
                messageQueue.Add(message);
            }
        }

        /// <summary>
        /// The lock is held while the file is open, so messages enqueued from other threads wait
        /// until the write ends.
        /// </summary>
        public void FlushLogQueue()
        {
            lock (queueLock)
            using (StreamWriter logfile = new StreamWriter(logFileName, true))
            {
                // ToList takes a snapshot, so removing from messageQueue inside the loop does not
                // break the enumeration. Sorting writes entries queued at 10:00:01 and 10:00:00 in
                // time order. Remove matches by reference, because LogMessage has no Equals
                // override.
                foreach (LogMessage message in messageQueue.OrderBy(x => x.LogTime).ToList())
                {
                    // The leading timestamp uses DateTime.ToString in the current culture, and the
                    // JSON that follows holds LogTime again.
                    logfile.WriteLine($"{message.LogTime}: {message.Serialize()}");
                    messageQueue.Remove(message);
                }
            }
        }



        /// <summary>
        /// Only the outer exception's Message goes into Data; inner exceptions are not walked, and
        /// the entry waits for the timer.
        /// </summary>
        public void LogException(Exception x, string message, int code = 0)
        {
            EnqueueMessage(new LogMessage(LogLevel.Error, message, code, x.Message));
        }

        /// <summary>
        /// Flushes at once, so the error reaches the file without waiting up to two seconds.
        /// </summary>
        public void Error(string message, int code = 0)
        {
            EnqueueMessage(new LogMessage(LogLevel.Error, message, code));
            FlushLogQueue();
        }

        /// <summary>
        /// Writes one Error entry per exception in the chain, outermost first, all with the same
        /// code; an exception wrapping one inner exception yields two entries.
        /// </summary>
        public void Error(Exception x, int code = 0)
        {
            EnqueueMessage(new LogMessage(LogLevel.Error, x.Message, code));
            Exception inner = x.InnerException;
            while (inner != null)
            {
                EnqueueMessage(new LogMessage(LogLevel.Error, inner.Message, code));
                inner = inner.InnerException;
            }
            FlushLogQueue();
        }

        public void Warning(string message, int code = 0)
        {
            EnqueueMessage(new LogMessage(LogLevel.Warning, message, code));
        }

        public void Information(string message, int code = 0)
        {
            EnqueueMessage(new LogMessage(LogLevel.Information, message, code));
        }

        public void Debug(string message, int code = 0)
        {
            EnqueueMessage(new LogMessage(LogLevel.Debug, message, code));
        }

        public void Debug(string message, int code, string data)
        {
            EnqueueMessage(new LogMessage(LogLevel.Debug, message, code, data));
        }
    }

    /// <summary>
    /// One log entry, stamped with local time when it is constructed; Serialize writes all five
    /// properties as JSON, and DeSerialize reads that form back. Data defaults to an empty string,
    /// not null.
    /// </summary>
    class LogMessage
    {
        public DateTime LogTime { get; set; }
        public LogLevel Level { get; set; }
        public int Code { get; set; }
        public string Message { get; set; }
        public string Data { get; set; }

        public LogMessage(LogLevel level, string message, int code = 0, string data = "")
        {
            LogTime = DateTime.Now;
            Level = level;
            Message = message;
            Code = code;
            Data = data;
        }
        public string Serialize()
        {
            return JsonConvert.SerializeObject(this);
        }

        public static LogMessage DeSerialize(string input)
        {
            return JsonConvert.DeserializeObject<LogMessage>(input);
        }
    }
}
