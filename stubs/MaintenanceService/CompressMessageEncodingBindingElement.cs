// Stands in for the maintenance service's copy of the compressing WCF message encoding, used by the
// patch installer (012: ServiceControllerHelper): wraps another encoding element and compresses what
// its encoder writes.
using System.ServiceModel.Channels;

namespace Lanlavik.MaintenanceService.CopiedServiceModel
{
    public sealed class CompressMessageEncodingBindingElement : MessageEncodingBindingElement
    {
        readonly MessageEncodingBindingElement _inner;
        readonly CompressionType _compressionType;

        public CompressMessageEncodingBindingElement(MessageEncodingBindingElement inner, CompressionType compressionType)
        {
            _inner = inner;
            _compressionType = compressionType;
        }

        public override MessageVersion MessageVersion
        {
            get { return _inner.MessageVersion; }
            set { _inner.MessageVersion = value; }
        }

        public override MessageEncoderFactory CreateMessageEncoderFactory()
        {
            return new CompressMessageEncoderFactory(_inner.CreateMessageEncoderFactory(), _compressionType);
        }

        public override BindingElement Clone()
        {
            return new CompressMessageEncodingBindingElement((MessageEncodingBindingElement)_inner.Clone(), _compressionType);
        }

        public override T GetProperty<T>(BindingContext context)
        {
            return _inner.GetProperty<T>(context) ?? context.GetInnerProperty<T>();
        }

        public override IChannelFactory<TChannel> BuildChannelFactory<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.BuildInnerChannelFactory<TChannel>();
        }

        public override bool CanBuildChannelFactory<TChannel>(BindingContext context)
        {
            context.BindingParameters.Add(this);
            return context.CanBuildInnerChannelFactory<TChannel>();
        }
    }
}
