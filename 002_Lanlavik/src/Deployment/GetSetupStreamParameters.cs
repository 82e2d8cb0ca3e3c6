using Lanlavik.Data.Deployment;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Stream parameters to show how to stream a setup
    /// </summary>
    public class GetSetupParameters : ParametersBase
    {
        /// <summary>
        /// The infos on the setup to stream
        /// </summary>
        public SetupDescription Infos { get; set; }
    }

    /// <summary>
    /// The response on how to stream a setup
    /// </summary>
    public class SetupStreamResponse : StreamResponse
    {
        /// <summary>
        /// Checksum of the setup file
        /// </summary>
        public string Checksum { get; set; }

        /// <summary>
        /// Size of the setup
        /// </summary>
        public long Size { get; set; }

    }
}
