using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Crédentiel de connexion (relatif à un seule base).
    /// </summary>
    public class Credentials
    {
        /// <summary>
        /// Client id.<br/>
        /// Cas particulier (la webview dans la prod ou le lanceur hors prod va le construire par défaut avec l'identifiant du domaine).
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// Obtient ou définit le domain Id.<br/>
        /// Cas particulier (la webview dans la prod ou le lanceur hors prod va le construire par défaut en tant que préfixe du client id en excluant le 
        /// dataset, tout jeu de données est importable sur une base dataset par défaut).
        /// </summary>
        public string DomainId { get; set; }

        /// <summary>
        /// Obtient le data set label.
        /// </summary>
        public string DataSetLabel { get; set; }

        /// <summary>
        /// Login utilisateur.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string UserLogin { get; set; }

        /// <summary>
        /// Password utilisateur.
        /// </summary>
        public string UserPassword { get; set; }
    }
}
