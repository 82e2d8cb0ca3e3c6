namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Contrôle de la taille d'une base par rapport à la limite de son instance.
    /// </summary>
    public interface ISqlHelperCheckDataBaseSize
    {
        /// <summary>
        /// True quand la taille des données de la base reste sous la limite.
        /// </summary>
        bool CheckDatabaseSize(string dataSource, string databaseName);
    }
}
