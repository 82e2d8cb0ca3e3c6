using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

namespace Lanlavik.IO
{
    /// <summary>Flux qui informe lors des lectures.</summary>
    public class MonitoredStream : Stream
    {
        #region Varaibles internes
        /// <summary>
        /// This stream is not owned here: Dispose drops the reference without disposing it, so
        /// whoever created the inner stream must close it.
        /// </summary>
        private Stream _internalStream;
        /// <summary>
        /// Rate of the last raised event, from 0 to 1. Reads and writes share it as the baseline
        /// for the MinRateProgress throttle.
        /// </summary>
        private float _lastRate;
        private long _minRateProgress;
        /// <summary>
        /// Bytes read or written through this stream. It stands in for the position of an inner
        /// stream that cannot report one, such as a non-seekable stream.
        /// </summary>
        private long _transferredBytes;
        #endregion

        #region Propriétés
        /// <summary>Longueur complete du flux.</summary>
        /// <value>The complete length.</value>
        public long CompleteLength { get; private set; }

        /// <summary>Paramètres propre à l'utilisation du flux. Pas toujours renseigné.</summary>
        /// <value>Object du threading bien souvent.</value>
        public object ParamsForEvents { get; set; }

        /// <summary>Taux minimum avant information des lecteurs d'évenements.</summary>
        /// <value>Taux de 0 à 100.</value>
        [SuppressMessage("Microsoft.Usage", "CA2208:InstantiateArgumentExceptionsCorrectly")]
        public long MinRateProgress
        {
            get
            {
                return _minRateProgress;
            }
            set
            {
                // With 0, every read or write that moves forward raises an event. With 100, in
                // practice only reaching CompleteLength does.
                if (value < 0 || value > 100)
                {
                    throw new ArgumentOutOfRangeException("MinRateProgress", "It must be between 0 and 100; It's a rate.");
                }
                _minRateProgress = value;
            }
        }
        #endregion
        ///<summary>Event ProgressRead est levée lors de la lecture du Stream sous-jacent.</summary>
        public event EventHandler<ReadEventArgs> ProgressRead;

        ///<summary>Event ProgressWrite est levée lors de l'écriture du Stream sous-jacent.</summary>
        public event EventHandler<WriteEventArgs> ProgressWrite;

        /// <summary>Initializes a new instance of the <see cref="MonitoredStream"/> class.</summary>
        /// <param name="internalStream">Flux sous-jacent.</param>
        /// <param name="completeLength">Longueur complete du flux réel.</param>
        public MonitoredStream(Stream internalStream, long completeLength)
        {
            if (internalStream == null)
            {
                throw new ArgumentNullException("internalStream", "This parameters can't be void.");
            }

            _internalStream = internalStream;
            CompleteLength = completeLength;
            // This goes through the property so the range check applies. The default reports every
            // 10 percentage points.
            MinRateProgress = 10;
            _lastRate = 0f;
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
                    // Streams that cannot report a length, such as non-seekable ones, throw here,
                    // and the CompleteLength given at construction stands in.
                    length = CompleteLength;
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
                    return _transferredBytes;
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
            // The positions before and after the inner read measure progress. No event is raised
            // when the position did not move, which covers end of stream and zero-length reads.
            long oldPosition = Position;
            int rtn = _internalStream.Read(buffer, offset, count);
            _transferredBytes += rtn;
            long currentPosition = Position;
            if (ProgressRead != null && oldPosition < currentPosition)
            {
                ReadEventArgs e = new ReadEventArgs(oldPosition, count, currentPosition, CompleteLength) { ParamsOfEvents = ParamsForEvents };
                // An event is raised only when the rate has advanced by at least MinRateProgress
                // points since the last event, or when the end is reached. With the default 10 and
                // a last rate of 0.25, a rate of 0.33 stays silent and 0.36 raises.
                if ((e.Rate - _lastRate) * 100 >= MinRateProgress || currentPosition >= CompleteLength)
                {
                    try
                    {
                        ProgressRead.Invoke(this, e);
                    }
                    finally
                    {
                        // This is updated even when a handler throws, so the same progress is not
                        // reported again on the next call.
                        _lastRate = e.Rate;
                    }
                }
            }
            return rtn;
        }

        /// <summary>Reads a byte from a stream and advances the position within the stream by one byte, or returns -1 if at the end of the stream.</summary>
        /// <returns>The unsigned byte cast to an Int32, or -1 if at the end of the stream.</returns>
        public override int ReadByte()
        {
            long oldPosition = Position;
            int rtn = _internalStream.ReadByte();
            if (rtn != -1)
            {
                _transferredBytes++;
            }
            long currentPosition = Position;
            if (ProgressRead != null && oldPosition < currentPosition)
            {
                // The one-byte constructor records the read as starting one byte before the
                // current position.
                ReadEventArgs e = new ReadEventArgs(Position, CompleteLength) { ParamsOfEvents = ParamsForEvents };
                if ((e.Rate - _lastRate) * 100 >= MinRateProgress || Position >= CompleteLength)
                {
                    try
                    {
                        ProgressRead.Invoke(this, e);
                    }
                    finally
                    {
                        _lastRate = e.Rate;
                    }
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
            // Length is sampled before and after the write to tell whether it extended the stream.
            long oldPosition = Position;
            long oldLength = Length;
            _internalStream.Write(buffer, offset, count);
            _transferredBytes += count;
            long newLength = Length;
            long newPosition = Position;
            if(ProgressWrite != null)
            {
                WriteEventArgs e = null;
                // A write that grows the stream reports lengths. An overwrite inside existing data
                // reports positions instead, so Rate follows the write position.
                if (oldLength < newLength)
                {
                    e = new WriteEventArgs(oldPosition, oldLength, count, newLength, CompleteLength) { ParamsOfEvents = ParamsForEvents };
                }
                else
                {
                    e = new WriteEventArgs(oldPosition, oldPosition, count, newPosition, CompleteLength) { ParamsOfEvents = ParamsForEvents };
                }
                // This is the same throttle as for reads. The end test uses the position, so an
                // overwrite reaching CompleteLength also reports.
                if ((e.Rate - _lastRate) * 100 >= MinRateProgress || newPosition >= CompleteLength)
                {
                    try
                    {
                        ProgressWrite.Invoke(this, e);
                    }
                    finally
                    {
                        // It is kept in finally so a throwing handler still moves the baseline.
                        _lastRate = e.Rate;
                    }
                }
            }
        }

        /// <summary>Writes a byte to the current position in the stream and advances the position within the stream by one byte.</summary>
        /// <param name="value">The byte to write to the stream.</param>
        public override void WriteByte(byte value)
        {
            long oldPosition = Position;
            long oldLength = Length;
            _internalStream.WriteByte(value);
            _transferredBytes++;
            long newLength = Length;
            // Unlike Write, a single byte is reported only when it extends the stream, so
            // overwrites stay silent.
            if (ProgressWrite != null && oldLength < newLength)
            {
                WriteEventArgs e = new WriteEventArgs(oldPosition, oldLength, 1, newLength, CompleteLength) { ParamsOfEvents = ParamsForEvents };
                if ((e.Rate - _lastRate) * 100 >= MinRateProgress || newLength >= CompleteLength)
                {
                    try
                    {
                        ProgressWrite.Invoke(this, e);
                    }
                    finally
                    {
                        _lastRate = e.Rate;
                    }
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
                // Only the reference is cleared, and the inner stream is left open for its owner.
                _internalStream = null;
            }
            ParamsForEvents = null;
            base.Dispose(disposing);
        }
        #endregion
    } // Class
} //Namespace
