namespace Lanlavik.Data.DatabaseUtils
{
    /// <summary>
    /// Valeurs fixes des tables utilitaires de la base.
    /// </summary>
    public static class DatabaseUtilsConst
    {
        /// <summary>Cible d'une ressource valable pour toutes les cibles (colonne Target jamais nulle).</summary>
        public const string TARGET_VIDE = "";
    }
}
