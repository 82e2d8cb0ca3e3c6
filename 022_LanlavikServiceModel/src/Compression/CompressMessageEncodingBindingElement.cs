/*
 * Wraps another message-encoding binding element so that the encoders it yields are decorated by a
 * compressing or pass-through encoder picked from a CompressionType. CreateMessageEncoderFactory
 * asks the inner element for its factory and hands it, with the ServiceProvider, to the generic
 * MessageEncoderFactory, which builds the wrapping encoder. Message version and reader quotas are
 * read from and written to the inner element. The build methods register this element in the
 * binding parameters before delegating down the channel stack.
 */
namespace Lanlavik.ServiceModel.Compression
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ServiceModel.Channels;
    using System.Xml;

    public sealed class CompressMessageEncodingBindingElement : MessageEncodingBindingElement
    {
        private readonly CompressionType _compressionType;

        private MessageEncodingBindingElement _innerBindingElement;
        private readonly ServiceProvider _serviceProvider;

        /// <summary>
        /// No argument is checked here; every member that delegates dereferences the inner element.
        /// </summary>
        public CompressMessageEncodingBindingElement(MessageEncodingBindingElement messageEncoderBindingElement, CompressionType compressionType, ServiceProvider serviceProvider)
        {
            _innerBindingElement = messageEncoderBindingElement;
            _compressionType = compressionType;
            _serviceProvider = serviceProvider;
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            // Default shares the Deflate branch, so any value other than None or GZip, such as an
            // integer cast to CompressionType, produces a Deflate encoder.
            switch (this._compressionType)
            {
                case CompressionType.None:
                    return new MessageEncoderFactory<NoCompressMessageEncoder>(_innerBindingElement.CreateMessageEncoderFactory(), _serviceProvider);
                case CompressionType.Deflate:
                default:
                    return new MessageEncoderFactory<DeflateMessageEncoder>(_innerBindingElement.CreateMessageEncoderFactory(), _serviceProvider);
                case CompressionType.GZip:
                    return new MessageEncoderFactory<GZipMessageEncoder>(_innerBindingElement.CreateMessageEncoderFactory(), _serviceProvider);
            }
        }

        public override MessageVersion MessageVersion
        {
            // Both accessors go straight to the inner element, so setting the version here changes
            // the wrapped element itself.
            get { return _innerBindingElement.MessageVersion; }
            set { _innerBindingElement.MessageVersion = value; }
        }

        public override BindingElement Clone()
        {
            // The clone receives the same inner element instance rather than a copy, so a version
            // set through either object is seen by both.
            return new CompressMessageEncodingBindingElement(_innerBindingElement, _compressionType, _serviceProvider);
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public override T GetProperty<T>(BindingContext context)
        {
            // The XmlDictionaryReaderQuotas are used by different components to ensure that configurable quotas are enforced
            // For example the WS-SecurityBindingElement picks up and uses this to configure message security to enforce
            //  the corresponding quotas for nested content - the replay cache size is another example
            if (typeof(T) == typeof(XmlDictionaryReaderQuotas))
            {
                return _innerBindingElement.GetProperty<T>(context);
            }

            return base.GetProperty<T>(context);
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Adding this element to the binding parameters lets the lower elements, such as the
            // transport, find the message encoding to use when they build.
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public override IChannelListener<TChannel> BuildChannelListener<TChannel>(BindingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // Same registration as for channel factories, so listeners find this encoding as well.
            context.BindingParameters.Add(this);
            IChannelListener<TChannel> listener = context.BuildInnerChannelListener<TChannel>();
            return listener;
        }

        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter")]
        public override bool CanBuildChannelListener<TChannel>(BindingContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            // The element is added to the parameters even for this capability check, so the
            // context is altered as a side effect.
            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelListener<TChannel>();
        }
    }
}
