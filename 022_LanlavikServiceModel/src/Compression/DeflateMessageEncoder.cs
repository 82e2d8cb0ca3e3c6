/*
 * Wraps an inner message encoder so messages are deflate-compressed on write and inflated on read,
 * and reports application/x-deflate as both content and media type. Buffered calls go through
 * CompressBuffer and DecompressBuffer, and each of them returns the incoming pooled array to the
 * BufferManager. The field _sizeRequest carries the compressed size of the last written request to
 * the next read. That read pairs it with the response size for _serviceProvider and, on a client
 * with the limiter on, passes both to MessageUtils.WaitForLimiter.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceModel.Channels;
using Lanlavik.IO;
using Lanlavik.ServiceModel.Dispatcher;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Runtime;

namespace Lanlavik.ServiceModel.Compression
{
    class DeflateMessageEncoder : MessageEncoderBase
    {
        const string _deflateContentType = "application/x-deflate";

        /// <summary>
        /// Compressed size of the last request written by this instance. Each ReadMessage reads it
        /// back, so the sizes only pair correctly when the write comes before the matching read.
        /// </summary>
        private long _sizeRequest;

        public override string ContentType
        {
            get
            {
                return _deflateContentType;
            }
        }

        public override string MediaType
        {
            get
            {
                return _deflateContentType;
            }
        }

        public override MessageVersion MessageVersion
        {
            get
            {
                return _innerEncoder.MessageVersion;
            }
        }


        /// <summary>
        /// Keeps the first messageOffset bytes of the inner buffer uncompressed and deflates
        /// buffer.Count bytes after them. Example: an inner segment at offset 4 with 1000 bytes
        /// that deflate to 300 gives a 304-byte stream, sizeRequest 304, and a returned segment at
        /// offset 4 with count 300.
        /// </summary>
        private static ArraySegment<byte> CompressBuffer(ArraySegment<byte> buffer, BufferManager bufferManager, int messageOffset, out long sizeRequest)
        {
            MemoryStream memoryStream = new MemoryStream();
            memoryStream.Write(buffer.Array, 0, messageOffset);
            // leaveOpen is true so that disposal writes the final deflate block into memoryStream
            // without closing it, and ToArray afterwards sees the full output.
            using (DeflateStream deflateStream = new DeflateStream(memoryStream, CompressionMode.Compress, true))
            {
                deflateStream.Write(buffer.Array, messageOffset, buffer.Count);
            }
            byte[] compressedBytes = memoryStream.ToArray();
            sizeRequest = compressedBytes.Length;
            byte[] bufferedBytes = bufferManager.TakeBuffer(compressedBytes.Length);
            Array.Copy(compressedBytes, 0, bufferedBytes, 0, compressedBytes.Length);

            // The inner encoder's array goes back to the pool here, so the caller must not touch
            // the segment it passed in.
            bufferManager.ReturnBuffer(buffer.Array);
            return new ArraySegment<byte>(bufferedBytes, messageOffset, compressedBytes.Length - messageOffset);
        }

        /// <summary>
        /// Inflates in 1024-byte reads until Read returns zero, then builds a pooled buffer that
        /// keeps the bytes before buffer.Offset. Example: offset 8 and 300 compressed bytes that
        /// inflate to 1000 give an array of at least 1008 bytes and a segment at offset 8 with
        /// count 1000.
        /// </summary>
        private static ArraySegment<byte> DecompressBuffer(ArraySegment<byte> buffer, BufferManager bufferManager)
        {
            MemoryStream memoryStream = new MemoryStream(buffer.Array, buffer.Offset, buffer.Count);
            MemoryStream decompressedStream = new MemoryStream();
            int totalRead = 0;
            int blockSize = 1024;
            byte[] tempBuffer = bufferManager.TakeBuffer(blockSize);
            using (DeflateStream deflateStream = new DeflateStream(memoryStream, CompressionMode.Decompress))
            {
                while (true)
                {
                    int bytesRead = deflateStream.Read(tempBuffer, 0, blockSize);
                    if (bytesRead == 0)
                        break;
                    decompressedStream.Write(tempBuffer, 0, bytesRead);
                    totalRead += bytesRead;
                }
            }
            bufferManager.ReturnBuffer(tempBuffer);

            byte[] decompressedBytes = decompressedStream.ToArray();
            byte[] bufferManagerBuffer = bufferManager.TakeBuffer(decompressedBytes.Length + buffer.Offset);
            Array.Copy(buffer.Array, 0, bufferManagerBuffer, 0, buffer.Offset);
            Array.Copy(decompressedBytes, 0, bufferManagerBuffer, buffer.Offset, decompressedBytes.Length);

            ArraySegment<byte> byteArray = new ArraySegment<byte>(bufferManagerBuffer, buffer.Offset, decompressedBytes.Length);
            // The compressed input array is released only after its prefix has been copied out.
            bufferManager.ReturnBuffer(buffer.Array);
            return byteArray;
        }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            ArraySegment<byte> decompressedBuffer = DecompressBuffer(buffer, bufferManager);
            Message message = _innerEncoder.ReadMessage(decompressedBuffer, bufferManager);
            message.Properties.Encoder = this;

            if (_serviceProvider != null)
            {
                _serviceProvider._sizeRequest = _sizeRequest;
                // The response size recorded here is the compressed byte count as received, not
                // the inflated size.
                _serviceProvider._sizeResponse = buffer.Count;
            }

            if (ServiceProvider.EnableLimiter && ServiceParametersBase.Parameters.Side == Side.Client)
            {
                MessageUtils.WaitForLimiter(_sizeRequest, buffer.Count);
            }
            return message;
        }

        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            // Passing _sizeRequest as the out argument stores the compressed size for the next
            // ReadMessage.
            return CompressBuffer(_innerEncoder.WriteMessage(message, maxMessageSize, bufferManager, messageOffset), bufferManager, messageOffset, out _sizeRequest);
        }

        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            // Spools only on the client, and only when _serviceProvider has calling events or the
            // limiter is enabled. Otherwise the stream is inflated directly and no sizes are
            // recorded.
            if (ServiceParametersBase.Parameters.Side == Side.Client && (_serviceProvider != null && _serviceProvider._existCallingEvents || ServiceProvider.EnableLimiter))
            {
                // DeleteOnClose removes the temporary file once the stream is closed. After the
                // whole response is copied in, the position equals its compressed length, and the
                // stream is then rewound so it can be inflated from the start.
                FileStream fs = new FileStream(FileUtils.GetUniqueFileName(Path.GetTempPath(), Guid.NewGuid()), FileMode.Create, FileAccess.ReadWrite, FileShare.Delete, 8192, FileOptions.DeleteOnClose);
                StreamHelper.CopyStream(stream, fs);
                long length = fs.Position;
                fs.Position = 0;

                DeflateStream decompressedStream = new DeflateStream(fs, CompressionMode.Decompress, false);
                Message message = _innerEncoder.ReadMessage(decompressedStream, maxSizeOfHeaders);
                if (ServiceProvider.EnableLimiter)
                {
                    MessageUtils.WaitForLimiter(_sizeRequest, length);
                }

                if (_serviceProvider != null)
                {
                    _serviceProvider._sizeRequest = _sizeRequest;
                    _serviceProvider._sizeResponse = length;
                }

                return message;
            }
            else
            {
                DeflateStream decompressedStream = new DeflateStream(stream, CompressionMode.Decompress, false);
                return _innerEncoder.ReadMessage(decompressedStream, maxSizeOfHeaders);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public override void WriteMessage(Message message, Stream stream)
        {
            if (ServiceParametersBase.Parameters.Side == Side.Client && (_serviceProvider != null && _serviceProvider._existCallingEvents || ServiceProvider.EnableLimiter))
            {
                using (FileStream fs = new FileStream(FileUtils.GetUniqueFileName(Path.GetTempPath(), Guid.NewGuid()), FileMode.Create, FileAccess.ReadWrite, FileShare.Delete, 8192, FileOptions.DeleteOnClose))
                {
                    // The deflate stream must be disposed before fs.Length is read, because
                    // disposal writes the last compressed bytes. leaveOpen keeps fs usable for the
                    // copy afterwards.
                    using (DeflateStream compressedStream = new DeflateStream(fs, CompressionMode.Compress, true))
                    {
                        _innerEncoder.WriteMessage(message, compressedStream);
                    }
                    fs.Flush();
                    _sizeRequest = fs.Length;
                    fs.Position = 0;
                    StreamHelper.CopyStream(fs, stream);
                }
            }
            else
            {
                using (DeflateStream compressedStream = new DeflateStream(stream, CompressionMode.Compress, true))
                {
                    _innerEncoder.WriteMessage(message, compressedStream);
                }
            }

            stream.Flush();
        }
    }
}
