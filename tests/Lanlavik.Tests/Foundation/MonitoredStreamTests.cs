/*
 * Checks that MonitoredStream reports read progress over a stream that cannot seek. It has to use
 * the length of 100 given to its constructor, because the inner stream's Length throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.IO;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class MonitoredStreamTests
    {
        [Fact]
        public void ReadingANonSeekableStreamReportsProgress()
        {
            var positions = new List<long>();
            using (var monitored = new MonitoredStream(new NonSeekableStream(new MemoryStream(new byte[100])), 100))
            {
                // Each event records the position reached after a read.
                monitored.ProgressRead += (sender, e) => positions.Add(e.CurentPosition);
                var buffer = new byte[50];
                // With 50-byte reads from 100 bytes, two reads return 50 and the third returns 0
                // and ends the loop. So exactly two events, at 50 and 100, are expected, and the
                // read that returns 0 must not report.
                while (monitored.Read(buffer, 0, buffer.Length) > 0)
                {
                }
            }

            Assert.Equal(new long[] { 50, 100 }, positions);
        }

        /// <summary>
        /// Wraps a MemoryStream and hides its seeking: Length, Position and Seek throw, so the test
        /// fails if MonitoredStream relies on them.
        /// </summary>
        private sealed class NonSeekableStream : Stream
        {
            private readonly Stream _inner;

            public NonSeekableStream(Stream inner)
            {
                _inner = inner;
            }

            public override bool CanRead { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override bool CanWrite { get { return false; } }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position
            {
                get { throw new NotSupportedException(); }
                set { throw new NotSupportedException(); }
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                return _inner.Read(buffer, offset, count);
            }

            public override void Flush() { }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
            public override void Write(byte[] buffer, int offset, int count) { throw new NotSupportedException(); }
        }
    }
}
