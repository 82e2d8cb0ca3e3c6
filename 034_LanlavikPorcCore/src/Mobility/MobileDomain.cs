using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// Class Entity MobileDomain
    /// </summary>
    public class MobileDomain
    {
        #region Properties

        /// <summary>
        /// Identifiant du domaine
        /// </summary>
        public Int32 DomainId { get; set; }
       
        /// <summary>
        /// Libellé du domaine
        /// </summary>
        public String DomainName { get; set; }

        /// <summary>
        /// Préfixe des fichiers
        /// </summary>
        public String DataSetLabel { get; set; }
 
        /// <summary>
        /// Mode d'authentification à utiliser pour se connecter
        /// </summary>
        public MobileAuthenticationMode AuthenticationMode { get; set; }

        /// <summary>
        /// L'identifiant du client
        /// </summary>
        public String ClientId { get; set; }

        /// <summary>
        /// L'identifiant de la ferme à charger
        /// </summary>
        public String Logon { get; set; }

        /// <summary>
        /// Domain valide a synchroniser
        /// </summary>
        public Boolean IsDomainVersionValid { get; set; }

        /// <summary>
        /// Nécessite la mise à jour a vec d = id version
        /// </summary>
        public Boolean NeedUpgrade { get; set; }

        /// <summary>
        /// identifiant version
        /// </summary>
        public String Version { get; set; }

        #endregion
    }
}
