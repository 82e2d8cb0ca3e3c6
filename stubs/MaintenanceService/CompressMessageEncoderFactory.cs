// Stands in for the maintenance service's copy of the compressing WCF encoder factory (see
// CompressMessageEncodingBindingElement).
using System.ServiceModel.Channels;

namespace Lanlavik.MaintenanceService.CopiedServiceModel
{
    public sealed class CompressMessageEncoderFactory : MessageEncoderFactory
    {
        readonly MessageEncoder _encoder;

        public CompressMessageEncoderFactory(MessageEncoderFactory innerFactory, CompressionType compressionType)
        {
            _encoder = new CompressMessageEncoder(innerFactory.Encoder, compressionType);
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
}
