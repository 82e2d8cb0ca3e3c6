namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Kind of web storage a web backup location points at.
    /// </summary>
    public enum WebLocationType
    {
        /// <summary>The final backup storage.</summary>
        Finalbackup = 0,
        /// <summary>The online web storage.</summary>
        OnLineWeb = 1,
        /// <summary>The extranet storage.</summary>
        Extranet = 2,
    }
}
