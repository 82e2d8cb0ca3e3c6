/*
 * Builds exactly one wrapping encoder of the given type per factory instance. It wires in the
 * inner factory's encoder and the provider through the base class fields.
 */
namespace Lanlavik.ServiceModel.Compression
{
    using System;
    using System.ServiceModel.Channels;

    internal class MessageEncoderFactory<TMessageEncoder> : MessageEncoderFactory where TMessageEncoder : MessageEncoderBase, new()
    {
        protected MessageEncoderBase _encoder;

        public MessageEncoderFactory(MessageEncoderFactory messageEncoderFactory, ServiceProvider serviceProvider)
        {
            // Both the inner factory and its Encoder must be non-null; if either is missing, an
            // ArgumentNullException naming the factory argument is thrown.
            if (messageEncoderFactory == null || messageEncoderFactory.Encoder == null)
            {
                throw new ArgumentNullException(
                    "messageEncoderFactory",
                    "A valid message encoder factory must be passed to the MessageEncoderFactory");
            }

            _encoder = new TMessageEncoder();
            _encoder._innerEncoder = messageEncoderFactory.Encoder;
            _encoder._serviceProvider = serviceProvider;
        }

        public override MessageEncoder Encoder
        {
            get
            {
                // Every call returns the same encoder instance.
                return _encoder;
            }
        }

        public override MessageVersion MessageVersion
        {
            get
            {
                // Reports whatever version the wrapping encoder gives.
                return _encoder.MessageVersion;
            }
        }
    }
}
