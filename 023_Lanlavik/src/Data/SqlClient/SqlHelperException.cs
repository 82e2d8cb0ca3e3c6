using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Echec d'une opération d'administration du serveur SQL.
    /// </summary>
    [Serializable]
    public class SqlHelperException : Exception
    {
        public SqlHelperException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
