/*
 * Writes trace messages and exceptions as text to one log file, formatting each entry through
 * PlainTextTraceListenerHelper and routing it through Write or WriteLine. Those open the file in
 * append mode on demand and, while auto-close is on, close it again after every entry. An optional
 * timer, started when rolling is enabled, calls PurgeLogFileIfNecessary every hour on a
 * thread-pool thread to drop the oldest lines once the file passes the size limit. Events and
 * metrics are only validated and never written. Whether the file counts as open is decided by the
 * wrapped TextWriterTraceListener having a Writer.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Lanlavik.Diagnostics.Tracing
{
    internal sealed class PlainTextTraceListener : TraceListenerBase, IDisposable
    {
        private bool _isRollingLogEnabled;
        /// <summary>
        /// One hour; used as the timer period between size checks while rolling is enabled.
        /// </summary>
        public static readonly TimeSpan RollingPeriod = new TimeSpan(1, 0, 0);
        /// <summary>
        /// Limit in megabytes, turned into bytes as MaxLogFileSize * 1,000,000 in
        /// PurgeLogFileIfNecessary, so 50 means 50,000,000 bytes.
        /// </summary>
        public static readonly long MaxLogFileSize = 50; //en mo

        #region Properties

        public string LogFilePath { get; private set; }

        public Encoding LogEncoding { get; private set; }

        public Timer RollingLogTimer { get; private set; }

        public bool IsWriterOpen
        {
            // CloseWriter relies on TextWriterTraceListener.Close setting Writer back to null, so
            // the next write sees the file as closed and reopens it.
            get { return this.TextTraceListener.Writer != null; }
        }

        public bool IsAutoCloseOnWriteEnabled
        {
            get
            {
                return this._isAutoCloseOnWriteEnabled;
            }

            set
            {
                // Switching from off to on closes any writer left open by earlier writes, so the
                // file handle is released at once rather than after the next entry.
                if (!this._isAutoCloseOnWriteEnabled && value)
                {
                    this.CloseWriter();
                }

                this._isAutoCloseOnWriteEnabled = value;
            }
        }

        public bool IsRollingLogEnabled
        {
            get
            {
                return this._isRollingLogEnabled;
            }

            set
            {
                // A due time of 0 makes the first size check run immediately on a thread-pool
                // thread, then once per RollingPeriod.
                if (!this._isRollingLogEnabled && value)
                {
                    long rollingPeriodInMilliseconds = (long)RollingPeriod.TotalMilliseconds;
                    this.RollingLogTimer = new Timer(this.RollingLogTimerCallBack, null, 0, rollingPeriodInMilliseconds);
                }
                else if (this._isRollingLogEnabled && !value)
                {
                    if (this.RollingLogTimer == null)
                    {
                        return;
                    }

                    // Change with Infinite for both due time and period stops further callbacks;
                    // the reference is then dropped, so Dispose skips it.
                    this.RollingLogTimer.Change(Timeout.Infinite, Timeout.Infinite);
                    this.RollingLogTimer = null;
                }

                this._isRollingLogEnabled = value;
            }
        }

        public bool EnableApplicationInformationsForTextLog { get; internal set; }

        private TextWriterTraceListener TextTraceListener { get; set; }

        private bool _isAutoCloseOnWriteEnabled = true;

        #endregion

        public PlainTextTraceListener(string logFilePath, Encoding logFileEncoding, bool enableApplicationInformationsForTextLog, bool isRollingLogEnabled)
        {
            Requires.NotNullOrEmpty(logFilePath, "logFilePath");
            Requires.NotNull(logFileEncoding, "logFileEncoding");

            this.LogFilePath = logFilePath;
            this.LogEncoding = logFileEncoding;
            this.EnableApplicationInformationsForTextLog = enableApplicationInformationsForTextLog;
            // This starts the timer before TextTraceListener exists; the callback only touches the
            // file through PurgeLogFileIfNecessary, which does not use the inner listener.
            this.IsRollingLogEnabled = isRollingLogEnabled;
            // The backing field already starts true, so this assignment never calls CloseWriter,
            // which would otherwise read TextTraceListener before it is created on the next line.
            this.IsAutoCloseOnWriteEnabled = true;

            this.TextTraceListener = new TextWriterTraceListener();
        }

        public override void TrackMessage(TraceContext traceContext, string traceMessage, TraceMessageParameters traceMessageParams = null)
        {
            Requires.NotNullOrEmpty(traceMessage, "traceMessage");

            // The context block is shown only when a context is passed and the constructor enabled
            // application information; otherwise the short one-line form is used.
            bool showContext = traceContext != null && this.EnableApplicationInformationsForTextLog;
            // Without parameters the level defaults to TraceLevel.Off, which prints as OFF in the
            // short form.
            var messageLevel = (traceMessageParams != null) ? traceMessageParams.TraceEntityLevel : TraceLevel.Off;
            string formattedMessage = PlainTextTraceListenerHelper.FormatMessage(traceMessage, messageLevel, showContext ? traceContext : null);

            // The line return is skipped only when parameters explicitly ask for that and no
            // context block is shown. For example, new TraceMessageParameters(TraceLevel.Info,
            // false) with no context appends the short form with no trailing newline, so the next
            // entry continues on the same line.
            if (traceMessageParams != null && !traceMessageParams.AddLineReturnForPlainTextLog && !showContext)
            {
                this.Write(formattedMessage);
            }
            else
            {
                this.WriteLine(formattedMessage);
            }
        }

        public override void TrackException(TraceContext traceContext, Exception traceException, TraceExceptionParameters traceExceptionParams = null)
        {
            Requires.NotNull(traceException, "traceException");

            // Unlike messages, the context is passed to the formatter whenever it is non-null,
            // regardless of EnableApplicationInformationsForTextLog, and the entry always ends
            // with a line return.
            string formattedException = PlainTextTraceListenerHelper.FormatException(traceException, traceExceptionParams, traceContext);
            this.WriteLine(formattedException);
        }

        public override void TrackEvent(TraceContext traceContext, string traceEventName, TraceEventParameters traceEventParams = null)
        {
            // Only validates the name; events are not written to the text log.
            Requires.NotNullOrEmpty(traceEventName, "traceEventName");
        }

        public override void TrackMetric(TraceContext traceContext, string traceMetricName, double traceMetricValue, TraceMetricParameters traceMetricParams = null)
        {
            // Only validates the name; metrics are not written to the text log.
            Requires.NotNullOrEmpty(traceMetricName, "traceMetricName");
        }

        public void Dispose()
        {
            // Disposes the inner listener and, when rolling is still on, the timer; a timer
            // stopped through IsRollingLogEnabled was already set to null and is skipped here.
            this.TextTraceListener.Dispose();

            if (this.RollingLogTimer != null)
            {
                this.RollingLogTimer.Dispose();
            }
        }

        public bool PurgeLogFileIfNecessary()
        {
            // Limit in bytes, e.g. 50 * 1,000,000 = 50,000,000.
            long maxLogFileSizeInMo = MaxLogFileSize * 1000000;

            if (File.Exists(this.LogFilePath))
            {
                var fileInfo = new FileInfo(this.LogFilePath);

                // Returns false without touching the file unless it exists and is strictly larger
                // than the limit.
                if (fileInfo.Length > maxLogFileSizeInMo)
                {
                    // Opened with FileShare.None, so if the writer still has the file open this
                    // throws IOException, which the timer callback swallows.
                    StreamReader reader = new StreamReader(File.Open(fileInfo.FullName, FileMode.Open, FileAccess.Read, FileShare.None), this.LogEncoding);
                    // The temp name comes from the current time to the second, placed in the log's
                    // directory; FileMode.CreateNew below throws if that name already exists.
                    string tempFilePath = Path.Combine(fileInfo.Directory.FullName, DateTime.Now.ToString("MMddyyyy_hhmmss'.log.tmp'", CultureInfo.InvariantCulture));
                    StreamWriter outputFileStream = new StreamWriter(File.Open(tempFilePath, FileMode.CreateNew, FileAccess.ReadWrite, FileShare.None), this.LogEncoding);
                    // Despite its name this holds a byte count, the excess over the limit: a
                    // 52,000,000-byte file gives 2,000,000 bytes to drop from the start.
                    var linesCountToSkipInSourceFile = fileInfo.Length - maxLogFileSizeInMo;

                    string entry = string.Empty;
                    int linesCount = 0;
                    int bytesCount = 0;

                    // Drops whole leading lines until their summed encoded size passes the excess,
                    // and the line that crosses it is dropped too. Line terminators are not
                    // counted, so slightly more than the excess is removed and the result ends
                    // below the limit.
                    while ((entry = reader.ReadLine()) != null)
                    {
                        linesCount++;
                        bytesCount += this.LogEncoding.GetByteCount(entry);

                        if (bytesCount > linesCountToSkipInSourceFile)
                        {
                            break;
                        }
                    }

                    // Copies the remaining lines; WriteLine rewrites each with the writer's
                    // newline, so original line endings are not preserved byte for byte.
                    while ((entry = reader.ReadLine()) != null)
                    {
                        outputFileStream.WriteLine(entry);
                    }

                    reader.Close();
                    outputFileStream.Close();
                    // Both streams are closed first so the temp file can take the log's place; no
                    // backup file is kept and metadata errors are ignored.
                    File.Replace(tempFilePath, this.LogFilePath, null, true);
                    return true;
                }
            }

            return false;
        }

        private void Write(string logEntry)
        {
            try
            {
                // Opened lazily, so a listener that is created but never written to does not
                // create the file.
                if (!this.IsWriterOpen)
                {
                    this.OpenWriter();
                }

                this.TextTraceListener.Write(logEntry);
            }
            finally
            {
                // Runs even when the write throws, so with auto-close on, the file is not left
                // open between entries.
                if (this.IsAutoCloseOnWriteEnabled)
                {
                    this.CloseWriter();
                }
            }
        }

        internal void WriteLine(string logEntry)
        {
            try
            {
                if (!this.IsWriterOpen)
                {
                    this.OpenWriter();
                }

                this.TextTraceListener.WriteLine(logEntry);
            }
            finally
            {
                if (this.IsAutoCloseOnWriteEnabled)
                {
                    this.CloseWriter();
                }
            }
        }

        private void OpenWriter()
        {
            if (this.IsWriterOpen)
            {
                return;
            }

            // Creates a missing parent folder; a bare file name has an empty directory part and is
            // written relative to the current directory.
            if (!Directory.Exists(Path.GetDirectoryName(this.LogFilePath)))
            {
                string directory = Path.GetDirectoryName(this.LogFilePath);
                if (!string.IsNullOrEmpty(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }

            // Append mode keeps earlier entries, and FileShare.ReadWrite lets other readers or
            // writers use the file while it is open.
            FileStream fileStream = File.Open(this.LogFilePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);

            this.TextTraceListener.Writer = new StreamWriter(fileStream, this.LogEncoding);
        }

        private void CloseWriter()
        {
            if (!this.IsWriterOpen)
            {
                return;
            }

            this.TextTraceListener.Close();
        }

        private void RollingLogTimerCallBack(object state)
        {
            // Covers a tick that was already queued when rolling was switched off.
            if (!this.IsRollingLogEnabled)
            {
                return;
            }

            try
            {
                this.PurgeLogFileIfNecessary();
            }
            catch (IOException)
            {
                // The file is busy; the next timer tick tries again.
            }
        }
    }
}
