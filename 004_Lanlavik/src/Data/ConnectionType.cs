namespace Lanlavik.Data
{
    /// <summary>
    /// The kind of database connection asked for; it selects the connection string setting and pooling.
    /// </summary>
    public enum ConnectionType
    {
        /// <summary>The application database (setting Default_DBConnectionString), pooled.</summary>
        Default = 0,
        /// <summary>The application database, without connection pooling.</summary>
        Unpooled = 1,
        /// <summary>The administration connection (setting AdminIP_DBConnectionString).</summary>
        Admin = 2,
        // The names below are the callers' names of the connections above: each takes the same
        // connection string and pooling.
        /// <summary>The application database (licence providers).</summary>
        OPProviders = Default,
        /// <summary>The application database (domain databases).</summary>
        OleDb = Default,
        /// <summary>The application database (backup settings).</summary>
        BackupConnections = Default,
        /// <summary>The application database (platform databases).</summary>
        PLATEFORM = Default,
        /// <summary>The application database (domain parameters).</summary>
        GlobalSqlConnection = Default,
        /// <summary>The application database (internal protection).</summary>
        Connect = Default,
        /// <summary>The application database, type not given.</summary>
        undefined = Default,
        /// <summary>A connection of its own, not shared through the pool.</summary>
        Exclusive = Unpooled,
        /// <summary>The administration connection (database manager).</summary>
        SqlAdminConnectionWithTimeout = Admin,
    }
}
