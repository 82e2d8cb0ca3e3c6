namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Where a backup is kept.
    /// </summary>
    public enum BackupLocationKind
    {
        /// <summary>A folder of the server.</summary>
        Server = 0,
        /// <summary>A folder of the client machine.</summary>
        Client = 1,
        /// <summary>A web storage.</summary>
        Web = 2,
        /// <summary>The server's temporary workspace, from which the client downloads it.</summary>
        Temporary = 3,
    }
}
