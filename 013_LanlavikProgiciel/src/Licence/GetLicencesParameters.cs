using System.Collections.ObjectModel;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande de plusieurs licences en un flux.
    /// </summary>
    [MessageContract]
    public class GetLicencesParameters : ParametersBase
    {
        /// <summary>
        /// Numéros de licence.
        /// </summary>
        [MessageHeader]
        public Collection<int> LicenceIds { get; set; }
    }
}
