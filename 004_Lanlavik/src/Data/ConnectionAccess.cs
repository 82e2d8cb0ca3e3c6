namespace Lanlavik.Data
{
    /// <summary>
    /// The access a data access session needs; it selects the connection string setting used.
    /// </summary>
    public enum ConnectionAccess
    {
        /// <summary>Read and write access on the application database.</summary>
        Sole = 0,
        /// <summary>Read-only access (the session only reads).</summary>
        ReadOnly = 1,
        /// <summary>Administration access (setting AdminIP_DBConnectionString).</summary>
        Admin = 2,
    }
}
