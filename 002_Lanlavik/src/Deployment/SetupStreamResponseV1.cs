using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the stream of a setup, with its checksum and size.
    /// </summary>
    [MessageContract]
    public class SetupStreamResponseV1 : StreamResponse
    {
        /// <summary>Checksum of the setup file.</summary>
        [MessageHeader]
        public string Checksum { get; set; }

        /// <summary>Size of the setup.</summary>
        [MessageHeader]
        public long Size { get; set; }
    }
}
