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
    }
}
