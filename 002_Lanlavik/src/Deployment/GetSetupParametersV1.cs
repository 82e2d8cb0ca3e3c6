using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the parameters to stream a setup.
    /// </summary>
    [MessageContract]
    public class GetSetupParametersV1 : ParametersBase
    {
        /// <summary>The setup to stream.</summary>
        [MessageBodyMember]
        public SetupDescriptionV1 Infos { get; set; }
    }
}
