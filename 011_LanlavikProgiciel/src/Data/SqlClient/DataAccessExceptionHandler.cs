using Lanlavik.Data.SqlClient;

namespace Lanlavik.Progiciel.Data.SqlClient
{
    /// <summary>
    /// Classe de gestion executio des exceptions liées aux accès SQL planifiées
    /// </summary>
    public class DataAccessExceptionHandler : DataAccessExceptionHandlerBase
    {
        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public DataAccessExceptionHandler()
        {
        }

        /// <summary>
        /// <see cref="DataAccessExceptionHandlerBase.OnAnalyze" />
        /// </summary>
        public override bool OnAnalyze(DataAccessViolation violation, Lanlavik.Data.BusinessResult br)
        {
            // Never handles a violation: false is always returned.
            return false;
        }

        /// <summary>
        /// <see cref="DataAccessExceptionHandlerBase.OnAnalyzes" />
        /// </summary>
        public override bool OnAnalyzes(SqlExceptionHandler exceptionHandler, Lanlavik.Data.BusinessResult br)
        {
            // Same for an SQL exception handler: always false.
            return false;
        }
    }
}
