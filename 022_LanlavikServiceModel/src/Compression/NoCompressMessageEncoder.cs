/*
 * Passes messages through to the inner encoder unchanged and takes its content type, media type
 * and message version. It still records request and response sizes the way the compressing
 * encoders do. Writes store the byte count in _sizeRequest. Reads copy that value, together with
 * the received size, onto _serviceProvider and, on a client with the limiter enabled, pass both to
 * MessageUtils.WaitForLimiter.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using Lanlavik.IO;
using Lanlavik.ServiceModel.Dispatcher;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.ServiceModel.Runtime;

namespace Lanlavik.ServiceModel.Compression
{
    class NoCompressMessageEncoder : MessageEncoderBase
    {
        /// <summary>
        /// Byte count of the last request written by this instance, read back by the next
        /// ReadMessage.
        /// </summary>
        private long _sizeRequest;

        public override bool IsContentTypeSupported(string contentType)
        {
            return _innerEncoder.IsContentTypeSupported(contentType);
        }

        public override string ContentType
        {
            get
            {
                return _innerEncoder.ContentType;
            }
        }

        public override string MediaType
        {
            get
            {
                return _innerEncoder.MediaType;
            }
        }

        public override MessageVersion MessageVersion
        {
            get
            {
                return _innerEncoder.MessageVersion;
            }
        }

        public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
        {
            Message message = _innerEncoder.ReadMessage(buffer, bufferManager, contentType);
            // The message is tagged with this wrapper as its encoder rather than the inner one.
            message.Properties.Encoder = this;
            if (_serviceProvider != null)
            {
                _serviceProvider._sizeRequest = _sizeRequest;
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
            ArraySegment<byte> messageBytes = _innerEncoder.WriteMessage(message, maxMessageSize, bufferManager, messageOffset);
            // Uses the count of the returned segment, which does not include the messageOffset
            // prefix.
            _sizeRequest = messageBytes.Count;
            return messageBytes;
        }

        public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
        {
            // Spools to a temporary file only on a client with calling events or the limiter, so
            // the response length can be measured. Other cases pass the stream straight through
            // and record nothing.
            if (ServiceParametersBase.Parameters.Side == Side.Client && (_serviceProvider != null && _serviceProvider._existCallingEvents || ServiceProvider.EnableLimiter))
            {
                FileStream fs = new FileStream(FileUtils.GetUniqueFileName(Path.GetTempPath(), Guid.NewGuid()), FileMode.Create, FileAccess.ReadWrite, FileShare.Delete, 8192, FileOptions.DeleteOnClose);
                StreamHelper.CopyStream(stream, fs);
                // After the full copy the position equals the response length, and rewinding lets
                // the inner encoder read from the start.
                long length = fs.Position;
                fs.Position = 0;

                Message message = _innerEncoder.ReadMessage(fs, maxSizeOfHeaders, contentType);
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
                return _innerEncoder.ReadMessage(stream, maxSizeOfHeaders, contentType);
            }
        }

        public override void WriteMessage(Message message, Stream stream)
        {
            if (ServiceParametersBase.Parameters.Side == Side.Client && (_serviceProvider != null && _serviceProvider._existCallingEvents || ServiceProvider.EnableLimiter))
            {
                // The message is serialized into the temporary file first so its length can be
                // stored in _sizeRequest before it is copied to the output.
                using (FileStream fs = new FileStream(FileUtils.GetUniqueFileName(Path.GetTempPath(), Guid.NewGuid()), FileMode.Create, FileAccess.ReadWrite, FileShare.Delete, 8192, FileOptions.DeleteOnClose))
                {
                    _innerEncoder.WriteMessage(message, fs);
                    fs.Flush();
                    _sizeRequest = fs.Length;
                    fs.Position = 0;
                    StreamHelper.CopyStream(fs, stream);
                }
            }
            else
            {
                _innerEncoder.WriteMessage(message, stream);
            }

            stream.Flush();
        }
    }
}
