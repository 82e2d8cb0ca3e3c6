using System;

namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Copie d'un fichier de base sur la machine du serveur SQL impossible.
    /// </summary>
    [Serializable]
    public class FileStreamThroughSqlServerException : Exception
    {
        /// <summary>Copie impossible, avec sa cause.</summary>
        public FileStreamThroughSqlServerException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
