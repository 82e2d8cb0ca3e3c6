namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Issue d'un essai de connexion à un serveur SQL Server.
    /// </summary>
    public enum ConnexionSqlServerTestResult
    {
        /// <summary>La connexion a réussi.</summary>
        Success,

        /// <summary>La connexion a échoué.</summary>
        Failure,
    }
}
