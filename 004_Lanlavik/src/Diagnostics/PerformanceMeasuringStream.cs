/*
 * Wraps another stream, passes every call through to it, and times each Read and Write with one
 * Stopwatch to keep byte counts and durations. Read and Write update the totals under the writer
 * side of a ReaderWriterLock, and the rate and total getters read them under the reader side, each
 * waiting up to one minute. Average rates divide total bytes by total time, instant rates use only
 * the last call, and each returns 0 while its duration is zero. Seek, SetLength, Flush and the
 * other members are passed through without being timed.
 */
using System.IO;
using System.Threading;
using System;
using System.Diagnostics;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// A stream wrapper that calculates read and write times and computes transfer rates.
    /// </summary>
    public class PerformanceMeasuringStream : Stream
    {
        /// <summary>
        /// Time limit for each lock acquisition; ReaderWriterLock throws ApplicationException if
        /// the lock cannot be taken in time.
        /// </summary>
        private static readonly TimeSpan LOCK_TIMEOUT = TimeSpan.FromMinutes(1);

        public PerformanceMeasuringStream(Stream innerStream)
        {
            // The wrapper owns this stream: Close and Dispose close and dispose it too.
            _innerStream = innerStream;
            // Field initializers run before the constructor body, so _watch already exists here
            // even though the fields are declared at the end of the class.
            _watch.Reset();
        }

        public override bool CanRead { get { return _innerStream.CanRead; } }

        public override bool CanSeek { get { return _innerStream.CanSeek; } }

        public override bool CanWrite { get { return _innerStream.CanWrite; } }

        public override void Flush()
        {
            _innerStream.Flush();
        }

        public override long Length
        {
            get { return _innerStream.Length; }
        }

        public override long Position
        {
            get { return _innerStream.Position; }
            set { _innerStream.Position = value; }
        }

        #region Performance Statistics
        /// <summary>
        /// Réccupère le nombre moyen de bytes lus par seconde pour cette instance.
        /// </summary>
        public double AverageReadRate
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    // Total bytes over total seconds, for example 2,000 bytes over 0.5 s gives
                    // 4,000; a zero duration gives 0 and avoids a division by zero.
                    return _totalReadDuration.TotalSeconds > 0 ? _bytesRead / _totalReadDuration.TotalSeconds : 0;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Lit la moyenne de l'instantané du taux de lecture (octets * 1000 / milliseconde)
        /// </summary>
        public double InstantReadRate
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    // Last read only: bytes over milliseconds, times 1,000. For example 512 bytes
                    // in 2 ms gives 256,000 bytes per second.
                    return _lastReadDuration.TotalSeconds > 0 ? (_lastBytesRead / _lastReadDuration.TotalMilliseconds) * 1000 : 0;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Réccupère le nombre moyen de bytes écrits par seconde pour cette instance.
        /// </summary>
        public double AverageWriteRate
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    // Total bytes over total write seconds; it stays 0 until a write has taken
                    // measurable time.
                    return _totalWriteDuration.TotalSeconds > 0 ? _bytesWritten / _totalWriteDuration.TotalSeconds : 0;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Lit la moyenne de l'instantané du taux d'écriture (octets / seconde)
        /// </summary>
        public double InstantWriteRate
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    // Last write only, in bytes per second, guarded against a zero duration like
                    // the other rates.
                    return _lastWriteDuration.TotalSeconds > 0 ? (_lastBytesWritten / _lastWriteDuration.TotalSeconds) : 0;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Réccupère le nombre de bytes actuels lus dans la stream.
        /// </summary>
        public int BytesActuallyRead
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    // Held as an int, so the running total is limited to int range.
                    return _bytesRead;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Réccupère le nombre de bytes actuels écrit dans la stream
        /// </summary>
        public int BytesActuallyWritten
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    return _bytesWritten;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Jusqu'à présent le temps actuel passé à lire.
        /// </summary>
        public TimeSpan TimeSpentActuallyReading
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    return _totalReadDuration;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        /// <summary>
        /// Jusqu'à présent le temps actuel passé à écrire.
        /// </summary>
        public TimeSpan TimeSpentActuallyWriting
        {
            get
            {
                try
                {
                    _lock.AcquireReaderLock(LOCK_TIMEOUT);
                    return _totalWriteDuration;
                }
                finally
                {
                    _lock.ReleaseReaderLock();
                }
            }
        }
        #endregion

        #region Overloaded Methods

        public override int Read(byte[] buffer, int offset, int count)
        {
            int bytesRead = 0;
            try
            {
                _lock.AcquireWriterLock(LOCK_TIMEOUT);
                _watch.Start();
                // The inner read runs under the writer lock, so reads and writes on this wrapper
                // are serialized and each timing covers only one call.
                _lastBytesRead = _innerStream.Read(buffer, offset, count);
                bytesRead = _lastBytesRead;
                _watch.Stop();
                // Elapsed is copied before the finally block resets the watch; if the inner read
                // throws, no totals are updated.
                _lastReadDuration = _watch.Elapsed;
                _bytesRead += _lastBytesRead;
                _totalReadDuration += _lastReadDuration;
            }
            finally
            {
                _lock.ReleaseWriterLock();
                // The reset in finally makes each call start timing from zero.
                _watch.Reset();
            }
            return bytesRead;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return _innerStream.Seek(offset, origin);
        }

        public override void SetLength(long value)
        {
            _innerStream.SetLength(value);
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            try
            {
                _lock.AcquireWriterLock(LOCK_TIMEOUT);
                _watch.Start();
                // Timed the same way as Read, under the writer lock.
                _innerStream.Write(buffer, offset, count);
                _watch.Stop();
                // The requested count is recorded because Stream.Write returns no byte count.
                _lastBytesWritten = count;
                _lastWriteDuration = _watch.Elapsed;
                _totalWriteDuration += _lastWriteDuration;
                _bytesWritten += count;
            }
            finally
            {
                _lock.ReleaseWriterLock();
                _watch.Reset();
            }
        }

        public override void Close()
        {
            // Stream.Close runs Dispose(true), which already disposes the inner stream before the
            // lock is released and the inner Close runs.
            base.Close();
            // Releases any reader or writer lock this thread still holds on the statistics.
            _lock.ReleaseLock();
            _innerStream.Close();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Runs after the base disposal, so disposing the wrapper also disposes the inner
            // stream.
            _innerStream.Dispose();
        }

        public override int ReadTimeout { get { return _innerStream.ReadTimeout; } set { _innerStream.ReadTimeout = value; } }
        public override int WriteTimeout { get { return _innerStream.WriteTimeout; } set { _innerStream.WriteTimeout = value; } }
        #endregion

        #region Fields
        /// <summary>
        /// Running totals and last-call values; Read and Write change them only under the writer
        /// lock.
        /// </summary>
        private int _bytesRead = 0;
        private int _bytesWritten = 0;
        private int _lastBytesRead = 0;
        private int _lastBytesWritten = 0;
        private ReaderWriterLock _lock = new ReaderWriterLock();
        private Stream _innerStream;
        private TimeSpan _totalReadDuration = TimeSpan.Zero;
        private TimeSpan _totalWriteDuration = TimeSpan.Zero;
        private TimeSpan _lastReadDuration = TimeSpan.Zero;
        private TimeSpan _lastWriteDuration = TimeSpan.Zero;
        /// <summary>
        /// One stopwatch shared by Read and Write; the writer lock makes sure only one call uses it
        /// at a time.
        /// </summary>
        private Stopwatch _watch = new Stopwatch();
        #endregion
    }
}
