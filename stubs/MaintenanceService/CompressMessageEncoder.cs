// Stands in for the maintenance service's copy of the compressing WCF encoder (see
// CompressMessageEncodingBindingElement): the inner encoder's bytes go through deflate.
using System;
using System.IO;
using System.IO.Compression;
using System.ServiceModel.Channels;

namespace Lanlavik.MaintenanceService.CopiedServiceModel
{
    public sealed class CompressMessageEncoder : MessageEncoder
    {
        readonly MessageEncoder _inner;
        readonly CompressionType _compressionType;

        public CompressMessageEncoder(MessageEncoder inner, CompressionType compressionType)
        {
            _inner = inner;
            _compressionType = compressionType;
        }

        public override string ContentType { get { return _inner.ContentType; } }

        public override string MediaType { get { return _inner.MediaType; } }

        public override MessageVersion MessageVersion { get { return _inner.MessageVersion; } }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            byte[] plain;
            using (var output = new MemoryStream())
            {
                using (Stream input = Wrap(new MemoryStream(buffer.Array, buffer.Offset, buffer.Count), CompressionMode.Decompress))
                {
                    input.CopyTo(output);
                }
                plain = output.ToArray();
            }
            bufferManager.ReturnBuffer(buffer.Array);
            byte[] managed = bufferManager.TakeBuffer(plain.Length);
            Array.Copy(plain, managed, plain.Length);
            return _inner.ReadMessage(new ArraySegment<byte>(managed, 0, plain.Length), bufferManager, contentType);
        }

        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            return _inner.ReadMessage(Wrap(stream, CompressionMode.Decompress), maxSizeOfHeaders, contentType);
        }

        public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
        {
            ArraySegment<byte> plain = _inner.WriteMessage(message, maxMessageSize, bufferManager, 0);
            byte[] packed;
            using (var output = new MemoryStream())
            {
                using (Stream compressor = Wrap(output, CompressionMode.Compress))
                {
                    compressor.Write(plain.Array, plain.Offset, plain.Count);
                }
                packed = output.ToArray();
            }
            bufferManager.ReturnBuffer(plain.Array);
            byte[] managed = bufferManager.TakeBuffer(messageOffset + packed.Length);
            Array.Copy(packed, 0, managed, messageOffset, packed.Length);
            return new ArraySegment<byte>(managed, messageOffset, packed.Length);
        }

        public override void WriteMessage(Message message, Stream stream)
        {
            using (Stream compressor = Wrap(stream, CompressionMode.Compress))
            {
                _inner.WriteMessage(message, compressor);
            }
        }

        Stream Wrap(Stream stream, CompressionMode mode)
        {
            return new DeflateStream(stream, mode, true);
        }
    }
}
