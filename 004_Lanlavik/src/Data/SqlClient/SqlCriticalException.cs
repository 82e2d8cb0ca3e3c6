using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Erreur SQL critique : l'opération ne peut pas continuer sur ce serveur.
    /// </summary>
    [Serializable]
    public class SqlCriticalException : Exception
    {
        public SqlCriticalException(string message)
            : base(message)
        {
        }

        public SqlCriticalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
