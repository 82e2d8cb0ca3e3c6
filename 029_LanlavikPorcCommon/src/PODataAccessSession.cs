using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Session d'accès aux données du Porc : la session du progiciel, dont les erreurs SQL sont analysées par <see cref="PODataAccessExceptionHandler"/>
    /// </summary>
    public class PODataAccessSession : DataAccessSession
    {
        /// <summary>
        /// Ouvre une session sur la connexion par défaut
        /// </summary>
        /// <param name="br">Résultat qui reçoit les erreurs</param>
        public PODataAccessSession(BusinessResult br)
            : base(br)
        {
        }

        /// <summary>
        /// Ouvre une session sur la connexion donnée
        /// </summary>
        /// <param name="connection">Connexion</param>
        /// <param name="br">Résultat qui reçoit les erreurs</param>
        public PODataAccessSession(ConnectBase connection, BusinessResult br)
            : base(connection, br)
        {
        }

        /// <summary>
        /// Gestionnaire des exceptions SQL du Porc
        /// </summary>
        protected override DataAccessExceptionHandlerBase CreateExceptionHandler()
        {
            return new PODataAccessExceptionHandler();
        }
    }
}
