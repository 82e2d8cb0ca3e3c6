/*
 * Common base for wrapping encoders; the factory sets the inner encoder and provider after
 * construction.
 */
namespace Lanlavik.ServiceModel.Compression
{
    using System.ServiceModel.Channels;

    internal abstract class MessageEncoderBase : MessageEncoder
    {
        protected MessageEncoderBase()
        {
        }

        internal MessageEncoder _innerEncoder;
        internal ServiceProvider _serviceProvider;
    }
}
