using System.Collections.ObjectModel;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Numéros des licences des partenaires d'un fournisseur.
    /// </summary>
    [MessageContract]
    public class GetProviderPartnersLicencesResponse : ResponseBase
    {
        /// <summary>
        /// Nombre de licences à demander par appel.
        /// </summary>
        [MessageHeader]
        public int MaxLicencesPerCall { get; set; }

        private readonly Collection<int> _licenceIds = new Collection<int>();

        /// <summary>
        /// Numéros de licence.
        /// </summary>
        [MessageBodyMember]
        public Collection<int> LicenceIds
        {
            get { return _licenceIds; }
        }

        /// <summary>
        /// Ajoute des numéros de licence.
        /// </summary>
        public void Add(Collection<int> licenceIds)
        {
            foreach (int licenceId in licenceIds)
                _licenceIds.Add(licenceId);
        }
    }
}
