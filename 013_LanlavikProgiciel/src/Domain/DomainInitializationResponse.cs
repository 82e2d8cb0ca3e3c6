using System.ServiceModel;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Domain
{
    /// <summary>
    /// Résultat de l'initialisation d'un domaine : le domaine créé et l'authentification de son premier utilisateur.
    /// </summary>
    [MessageContract]
    public class DomainInitializationResponse : ResponseBase
    {
        /// <summary>
        /// Domaine créé et sa base.
        /// </summary>
        [MessageHeader]
        public DomainLocation CreatedDomain { get; set; }

        /// <summary>
        /// Authentification du premier utilisateur du domaine.
        /// </summary>
        [MessageHeader]
        public ClientAuthenticationInfo FirstUserAuthenticationInfo { get; set; }
    }
}
