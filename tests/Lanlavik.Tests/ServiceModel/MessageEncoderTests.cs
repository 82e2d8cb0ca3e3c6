/*
 * Round-trips messages through the encoder built by CompressMessageEncodingBindingElement over a
 * text encoder, for GZip, Deflate and None. The nested OffsetTextEncodingBindingElement supplies
 * that text encoder, so the compression layer gets back segments that start at the requested
 * message offset. One theory writes a message at offset 0 or 16 and checks the offset and, when
 * compressed, the size. It then reads the message back and compares action and body. The other
 * feeds plain bytes to a compressing encoder and expects an exception.
 */
using System;
using System.IO;
using System.ServiceModel.Channels;
using Lanlavik.ServiceModel.Compression;
using Xunit;

namespace Lanlavik.Tests.ServiceModel
{
    public class MessageEncoderTests
    {
        private static MessageEncoder CreateEncoder(CompressionType compressionType)
        {
            // The inner element is wrapped by the compression element; the encoder under test is
            // the one its factory returns.
            var bindingElement = new CompressMessageEncodingBindingElement(new OffsetTextEncodingBindingElement(), compressionType, null);
            return bindingElement.CreateMessageEncoderFactory().Encoder;
        }

        [Theory]
        [InlineData(CompressionType.GZip, 0)]
        [InlineData(CompressionType.GZip, 16)]
        [InlineData(CompressionType.Deflate, 0)]
        [InlineData(CompressionType.Deflate, 16)]
        [InlineData(CompressionType.None, 0)]
        public void MessageComesBackThroughTheBufferedEncoder(CompressionType compressionType, int messageOffset)
        {
            MessageEncoder encoder = CreateEncoder(compressionType);
            // The pool may hold up to 1 << 22 bytes (4 MiB) and hands out buffers of at most 1 <<
            // 20 bytes (1 MiB).
            BufferManager bufferManager = BufferManager.CreateBufferManager(1 << 22, 1 << 20);
            // 4003 characters, nearly all one letter, so compression shrinks them well below their
            // length; the trailing fin shows the end of the body survives the round trip.
            string body = new string('x', 4000) + "fin";
            Message message = Message.CreateMessage(encoder.MessageVersion, "urn:test/Echo", body);

            // 1 << 16, 65536 bytes, is the largest message allowed; the offset is the room a
            // transport keeps in front of the message.
            ArraySegment<byte> written = encoder.WriteMessage(message, 1 << 16, bufferManager, messageOffset);
            Assert.Equal(messageOffset, written.Offset);
            // With None the envelope around the body makes the bytes longer than the body, so the
            // size is checked only when compressing.
            if (compressionType != CompressionType.None)
            {
                Assert.True(written.Count < body.Length, "the message is compressed");
            }

            // Reading the written segment, offset included, must give back the action header and
            // the whole string body.
            Message read = encoder.ReadMessage(written, bufferManager, encoder.ContentType);
            Assert.Equal("urn:test/Echo", read.Headers.Action);
            Assert.Equal(body, read.GetBody<string>());
        }

        [Theory]
        [InlineData(CompressionType.GZip)]
        [InlineData(CompressionType.Deflate)]
        public void UncompressedBytesAreRefused(CompressionType compressionType)
        {
            MessageEncoder encoder = CreateEncoder(compressionType);
            BufferManager bufferManager = BufferManager.CreateBufferManager(1 << 22, 1 << 20);
            // TakeBuffer may return a larger array, so the segment is limited to the 64 filled
            // bytes.
            byte[] plain = bufferManager.TakeBuffer(64);
            for (int i = 0; i < 64; i++)
            {
                plain[i] = (byte)'<';
            }

            // 64 bytes of '<' are not a GZip or Deflate stream; any exception type passes.
            Assert.ThrowsAny<Exception>(() => encoder.ReadMessage(new ArraySegment<byte>(plain, 0, 64), bufferManager, encoder.ContentType));
        }
    
        /// <summary>
        /// Text encoding that honours the message offset (the transports' framing room), which Mono's text
        /// encoder does not: the text is written at offset 0 and moved behind the offset.
        /// </summary>
        private sealed class OffsetTextEncodingBindingElement : MessageEncodingBindingElement
        {
            /// <summary>
            /// Every encoder this element creates delegates to an encoder made from this text
            /// element.
            /// </summary>
            private readonly TextMessageEncodingBindingElement _text = new TextMessageEncodingBindingElement();

            public override MessageVersion MessageVersion
            {
                get { return _text.MessageVersion; }
                set { _text.MessageVersion = value; }
            }

            public override BindingElement Clone()
            {
                // Clone builds a new element instead of copying _text, so a MessageVersion set on
                // this instance is not carried to the clone.
                return new OffsetTextEncodingBindingElement();
            }

            public override MessageEncoderFactory CreateMessageEncoderFactory()
            {
                return new Factory(_text.CreateMessageEncoderFactory().Encoder);
            }

            private sealed class Factory : MessageEncoderFactory
            {
                private readonly MessageEncoder _encoder;

                public Factory(MessageEncoder text)
                {
                    // One Encoder is built per factory and returned every time Encoder is read.
                    _encoder = new Encoder(text);
                }

                public override MessageEncoder Encoder
                {
                    get { return _encoder; }
                }

                public override MessageVersion MessageVersion
                {
                    get { return _encoder.MessageVersion; }
                }
            }

            private sealed class Encoder : MessageEncoder
            {
                private readonly MessageEncoder _text;

                public Encoder(MessageEncoder text)
                {
                    _text = text;
                }

                public override string ContentType => _text.ContentType;

                public override string MediaType => _text.MediaType;

                public override MessageVersion MessageVersion => _text.MessageVersion;

                public override Message ReadMessage(ArraySegment<byte> buffer, BufferManager bufferManager, string contentType)
                {
                    // The bytes are copied into a new array starting at index 0, so the text
                    // encoder always reads a segment with no offset, whatever the caller's segment
                    // holds.
                    byte[] bytes = new byte[buffer.Count];
                    Array.Copy(buffer.Array, buffer.Offset, bytes, 0, buffer.Count);
                    return _text.ReadMessage(new ArraySegment<byte>(bytes), bufferManager, contentType);
                }

                public override Message ReadMessage(Stream stream, int maxSizeOfHeaders, string contentType)
                {
                    return _text.ReadMessage(stream, maxSizeOfHeaders, contentType);
                }

                public override ArraySegment<byte> WriteMessage(Message message, int maxMessageSize, BufferManager bufferManager, int messageOffset)
                {
                    // The text is written at offset 0, then a new array of messageOffset + Count
                    // bytes receives it behind the offset: for offset 16 and 500 bytes of text the
                    // result is a 516-byte array and the segment (16, 500), the first 16 bytes
                    // left free.
                    ArraySegment<byte> text = _text.WriteMessage(message, maxMessageSize, bufferManager, 0);
                    byte[] buffer = new byte[messageOffset + text.Count];
                    Array.Copy(text.Array, text.Offset, buffer, messageOffset, text.Count);
                    return new ArraySegment<byte>(buffer, messageOffset, text.Count);
                }

                /// <summary>
                /// The stream forms have no offset and pass straight through to the text encoder.
                /// </summary>
                public override void WriteMessage(Message message, Stream stream)
                {
                    _text.WriteMessage(message, stream);
                }
            }
        }
    }
}
