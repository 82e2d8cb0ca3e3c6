using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Demande des licences des partenaires d'un fournisseur.
    /// </summary>
    [MessageContract]
    public class GetProviderPartnersLicencesParameters : ParametersBase
    {
        /// <summary>
        /// Identifiant client du fournisseur.
        /// </summary>
        [MessageHeader]
        public string ProviderClientId { get; set; }

        /// <summary>
        /// Nom de l'application.
        /// </summary>
        [MessageHeader]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        [MessageHeader]
        public int DomainId { get; set; }
    }
}
