using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande de la licence achetée sous un numéro.
    /// </summary>
    [MessageContract]
    public class GetPurchasedLicenceParameters : ParametersBase
    {
        /// <summary>
        /// Numéro de licence.
        /// </summary>
        [MessageHeader]
        public string LicenceId { get; set; }
    }
}
