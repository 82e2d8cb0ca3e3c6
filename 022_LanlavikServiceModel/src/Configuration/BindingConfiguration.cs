/*
 * Mutable holder that pairs a CompressionType with a MessageEncodingType. Both properties are
 * plain backed fields with no validation, so each keeps its enum default until it is set.
 */
using Lanlavik.ServiceModel.Compression;

namespace Lanlavik.ServiceModel.Configuration
{
    internal class BindingConfiguration
    {
        CompressionType _compressionType;
        MessageEncodingType _messageEncodingType;

        public CompressionType CompressionType
        {
            get
            {
                return _compressionType;
            }
            set
            {
                _compressionType = value;
            }
        }

        public MessageEncodingType MessageEncodingType
        {
            get
            {
                return _messageEncodingType;
            }
            set
            {
                _messageEncodingType = value;
            }
        }
    }
}
