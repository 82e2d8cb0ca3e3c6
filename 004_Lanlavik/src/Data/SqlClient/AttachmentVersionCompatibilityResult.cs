namespace Lanlavik.Data.SqlClient
{
    /// <summary>
    /// Compatibilité d'une base d'une version SQL Server donnée avec l'instance où l'attacher.
    /// </summary>
    public enum AttachmentVersionCompatibilityResult
    {
        /// <summary>La base s'attache telle quelle (même version interne).</summary>
        Compatible,

        /// <summary>La base s'attache mais l'instance la mettra à sa version (plus récente) : retour impossible.</summary>
        Upgraded,

        /// <summary>La base vient d'une version plus récente que l'instance : elle ne s'attache pas.</summary>
        Incompatible,
    }
}
