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
        /// <summary>The client machine, seen from the server: the backup waits in the server's workspace until the client downloads it.</summary>
        Temporary = Client,
        /// <summary>A folder of the client machine (client side name).</summary>
        Local = Client,
        /// <summary>A folder of the client machine (client side name).</summary>
        LocalComputer = Client,
        /// <summary>A folder of the server reached by its path.</summary>
        Path = Server,
        /// <summary>A web storage (client side name).</summary>
        WebStore = Web,
        /// <summary>A local folder (client side name).</summary>
        Folder = Client,
        /// <summary>A local folder given by its path (client side name).</summary>
        DirectoryPath = Client,
        /// <summary>The server's folder, for a call made by the services.</summary>
        WebLocalData = Server,
        /// <summary>Kept in memory only: the package is not stored in a location nor recorded in the history.</summary>
        Memory = 3,
        /// <summary>The web document store (callers' name of <see cref="Web"/>).</summary>
        DmsSecurity = Web,
        /// <summary>A distant location, on the server (callers' name of <see cref="Server"/>).</summary>
        Distance = Server,
    }
}
