using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;

namespace Lanlavik.IO
{
    /// <summary>Flux qui informe lors des lectures avec un attente d'une seconde.</summary>
    public class TemporizedStream : Stream
    {
        #region Attributs
        /// <summary>
        /// This is in milliseconds and is compared with TimeEventArgs.DeltaTime. It is used when no
        /// cycle time is given.
        /// </summary>
        public static readonly int DefaultCycleTime = 5000;

        #endregion

        #region Variable internes
        private Stream _internalStream;
        /// <summary>
        /// When false, Dispose also disposes the inner stream.
        /// </summary>
        private readonly bool _leaveOpen;
        /// <summary>
        /// Start of the current cycle. It stays MinValue until the first read or write while
        /// pausing is active.
        /// </summary>
        private DateTime _lastTime;

        /// <summary>Où l'on fait la pause.</summary>
        private readonly bool _activeSleep;
        #endregion

        #region Propriétés
        /// <summary>Paramètres propres à l'utilisation du flux. Pas toujours renseigné.</summary>
        /// <value>Object du threading bien souvent.</value>
        public object ParamsForEvents { get; set; }
        #endregion

        #region Events
        /// <summary>Event ProgressRead est levée lors d'une lecture.</summary>
        public event EventHandler<TimeEventArgs> ProgressRead;

        /// <summary>Event ProgressWrite est levée lors d'une écriture.</summary>
        public event EventHandler<TimeEventArgs> ProgressWrite;

        /// <summary>
        /// Cycle d'attente lors des events.
        /// </summary>
        /// <value>The cycle time.</value>
        public int CycleTime { get; private set; }

        /// <summary>Durée endormi en mode debug si pas d'event.</summary>
        /// <value>The sleep on debug mode.</value>
        public int SleepOnDebugMode { get; private set; }
        #endregion

        /// <summary>Initializes a new instance of the <see cref="TemporizedStream"/> class.</summary>
        /// <param name="internalStream">Flux sous-jacent.</param>
        /// <param name="leaveOpen">if set to <c>true</c> [leave open].</param>
        public TemporizedStream(Stream internalStream, bool leaveOpen)
            : this(internalStream, DefaultCycleTime, leaveOpen)
        {

        }

        /// <summary>Initializes a new instance of the <see cref="TemporizedStream"/> class.</summary>
        /// <param name="internalStream">Flux sous-jacent.</param>
        /// <param name="cycleTime">Le cycle de traitement.</param>
        /// <param name="leaveOpen">if set to <c>true</c> [leave open].</param>
        public TemporizedStream(Stream internalStream, int cycleTime, bool leaveOpen)
        {
            if (internalStream == null)
            {
                throw new ArgumentNullException("internalStream", "This parameters can't be void.");
            }

            _internalStream = internalStream;
            _leaveOpen = leaveOpen;

            // The out argument replaces this initial value. ActiveSleepOnZip decides whether reads
            // and writes pause at all; when it returns false, every operation passes straight
            // through.
            int sleepOnDebugMode = FileSetHelper.DefaultSleepTime;
            _activeSleep = FileSetHelper.ActiveSleepOnZip(out sleepOnDebugMode);
            SleepOnDebugMode = sleepOnDebugMode;
            // cycleTime is not checked, and 0 or less makes nearly every call raise an event or
            // sleep.
            CycleTime = cycleTime;

            // MinValue marks that no cycle has started. TimeEventArgs turns it into the current
            // time, so the first call sees a delta of 0.
            _lastTime = DateTime.MinValue;
        }

        #region Propriétés / méthodes complétées classes dérivées (Stream)
        /// <summary>When overridden in a derived class, gets a value indicating whether the current stream supports reading.</summary>
        /// <value><c>true</c> if this instance can read; otherwise, <c>false</c>.</value>
        public override bool CanRead
        {
            get
            {
                return _internalStream.CanRead;
            }
           
        }

        /// <summary>When overridden in a derived class, gets a value indicating whether the current stream supports seeking.</summary>
        /// <value><c>true</c> if this instance can seek; otherwise, <c>false</c>.</value>
        public override bool CanSeek
        {
            get
            {
                return _internalStream.CanSeek;
            }
           
        }

        /// <summary>When overridden in a derived class, gets a value indicating whether the current stream supports writing.</summary>
        /// <value><c>true</c> if this instance can write; otherwise, <c>false</c>.</value>
        public override bool CanWrite
        {
            get
            {
                return _internalStream.CanWrite;
            }
            
        }

        /// <summary>When overridden in a derived class, clears all buffers for this stream and causes any buffered data to be written to the underlying device.</summary>
        public override void Flush()
        {
            _internalStream.Flush();
           
        }

        /// <summary>When overridden in a derived class, gets the length in bytes of the stream.</summary>
        /// <value>The length.</value>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override long Length
        {
            get
            {
                long length = 0;
                try
                {
                    length = _internalStream.Length;
                }
                catch (Exception)
                {
                    // Streams that cannot report a length give -1 here instead of throwing.
                    length = -1;
                }
                return length;
            }
        }

        /// <summary>When overridden in a derived class, gets or sets the position within the current stream.</summary>
        /// <value>The position.</value>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override long Position
        {
            get
            {
                try
                {
                    return _internalStream.Position;
                }
                catch (Exception)
                {
                    // This is -1 when the inner stream cannot report a position, and events then
                    // carry -1.
                    return -1;
                }
            }
            set
            {
                _internalStream.Position = value;
            }
        }

        /// <summary>When overridden in a derived class, reads a sequence of bytes from the current stream and advances the position within the stream by the number of bytes read.</summary>
        /// <param name="buffer">An array of bytes. When this method returns, the buffer contains the specified byte array with the values between <paramref name="offset" /> and (<paramref name="offset" /> + <paramref name="count" /> - 1) replaced by the bytes read from the current source.</param>
        /// <param name="offset">The zero-based byte offset in buffer at which to begin storing the data read from the current stream.</param>
        /// <param name="count">The maximum number of bytes to be read from the current stream.</param>
        /// <returns>The total number of bytes read into the buffer. This can be less than the number of bytes requested if that many bytes are not currently available, or zero (0) if the end of the stream has been reached.</returns>
        public override int Read(byte[] buffer, int offset, int count)
        {
            // The inner read happens first and the pause or event follows it, so the data is
            // already in the buffer while the caller waits.
            int rtn = _internalStream.Read(buffer, offset, count);

            if (_activeSleep)
            {
                // -- Gestion de la temporisation
                TimeEventArgs e = new TimeEventArgs(_lastTime, Position) { ParamsOfEvents = ParamsForEvents };
                // With the default 5000 ms, a call 4.9 s after the cycle started only reads. A
                // call at 5.2 s raises ProgressRead or sleeps before returning.
                if (e.DeltaTime >= CycleTime)
                {
                    if (ProgressRead != null)
                    {
                        ProgressRead.Invoke(this, e);
                    }
                    else
                    {
                        // With no subscriber, the calling thread is blocked for SleepOnDebugMode
                        // milliseconds.
                        Thread.Sleep(SleepOnDebugMode);
                    }
                    // The cycle restarts after the handler or sleep returns, so their duration is
                    // not counted in the next cycle. A throwing handler skips this step, and the
                    // next call raises again.
                    _lastTime = DateTime.Now;
                }
                // On the first call, the cycle starts at the time taken by the event arguments.
                if (_lastTime == DateTime.MinValue)
                {
                    _lastTime = e.CurrentTime;
                }
            }
            return rtn;
        }

        /// <summary>Reads a byte from a stream and advances the position within the stream by one byte, or returns -1 if at the end of the stream.</summary>
        /// <returns>The unsigned byte cast to an Int32, or -1 if at the end of the stream.</returns>
        public override int ReadByte()
        {
            int rtn = _internalStream.ReadByte();
            if (_activeSleep)
            {
                // -- Gestion de la temporisation
                TimeEventArgs e = new TimeEventArgs(_lastTime, Position) { ParamsOfEvents = ParamsForEvents };
                // This is the same cycle as Read, shared with writes through _lastTime.
                if (e.DeltaTime >= CycleTime)
                {
                    if (ProgressRead != null)
                    {
                        ProgressRead.Invoke(this, e);
                    }
                    else
                    {
                        Thread.Sleep(SleepOnDebugMode);
                    }
                    _lastTime = DateTime.Now;
                }
                if (_lastTime == DateTime.MinValue)
                {
                    _lastTime = e.CurrentTime;
                }
            }
            return rtn;
        }

        /// <summary>When overridden in a derived class, sets the position within the current stream.</summary>
        /// <param name="offset">A byte offset relative to the <paramref name="origin" /> parameter.</param>
        /// <param name="origin">A value of type <see cref="T:System.IO.SeekOrigin" /> indicating the reference point used to obtain the new position.</param>
        /// <returns>The new position within the current stream.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override long Seek(long offset, SeekOrigin origin)
        {
            return _internalStream.Seek(offset, origin);
        }

        /// <summary>When overridden in a derived class, sets the length of the current stream.</summary>
        /// <param name="value">The desired length of the current stream in bytes.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override void SetLength(long value)
        {
            try
            {
                _internalStream.SetLength(value);
            }
            catch (Exception) { }

        }

        /// <summary>When overridden in a derived class, writes a sequence of bytes to the current stream and advances the current position within this stream by the number of bytes written.</summary>
        /// <param name="buffer">An array of bytes. This method copies <paramref name="count" /> bytes from buffer to the current stream.</param>
        /// <param name="offset">The zero-based byte offset in buffer at which to begin copying bytes to the current stream.</param>
        /// <param name="count">The number of bytes to be written to the current stream.</param>
        public override void Write(byte[] buffer, int offset, int count)
        {
            // The data is written first, so it is already in the inner stream during the wait.
            _internalStream.Write(buffer, offset, count);

            // -- Gestion de la temporisation
            if (_activeSleep)
            {
                TimeEventArgs e = new TimeEventArgs(_lastTime, Position) { ParamsOfEvents = ParamsForEvents };
                // This is the same cycle as Read. _lastTime is shared, so reads and writes
                // together count toward one interval.
                if (e.DeltaTime >= CycleTime)
                {
                    if (ProgressWrite != null)
                    {
                        ProgressWrite.Invoke(this, e);
                    }
                    else
                    {
                        Thread.Sleep(SleepOnDebugMode);
                    }
                    _lastTime = DateTime.Now;
                }
                if (_lastTime == DateTime.MinValue)
                {
                    _lastTime = e.CurrentTime;
                }
            }
        }

        /// <summary>Writes a byte to the current position in the stream and advances the position within the stream by one byte.</summary>
        /// <param name="value">The byte to write to the stream.</param>
        public override void WriteByte(byte value)
        {
            _internalStream.WriteByte(value);
            if (_activeSleep)
            {
                // -- Gestion de la temporisation
                TimeEventArgs e = new TimeEventArgs(_lastTime, Position) { ParamsOfEvents = ParamsForEvents };
                // This is the same cycle as Write and Read.
                if (e.DeltaTime >= CycleTime)
                {
                    if (ProgressWrite != null)
                    {
                        ProgressWrite.Invoke(this, e);
                    }
                    else
                    {
                        Thread.Sleep(SleepOnDebugMode);
                    }
                    _lastTime = DateTime.Now;
                }
                if (_lastTime == DateTime.MinValue)
                {
                    _lastTime = e.CurrentTime;
                }
            }
        }
        #endregion

        #region Gestion des disposes
        /// <summary>Releases the unmanaged resources used by the <see cref="T:System.IO.Stream" /> and optionally releases the managed resources.</summary>
        /// <param name="disposing">trues to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (_internalStream != null)
            {
                // The inner stream is disposed only when it was not asked to stay open; either way
                // the reference is dropped.
                if (!_leaveOpen)
                {
                    _internalStream.Dispose();
                }
                _internalStream = null;
            }
            ParamsForEvents = null;
            base.Dispose(disposing);
        }
        #endregion
    } //Class
} //Namespace
