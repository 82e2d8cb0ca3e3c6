namespace Lanlavik.Zenrolin.Common.ConnectionStringEditor
{
    /// <summary>
    /// Connection strings of the setup parameters that the connection-string editor edits.
    /// </summary>
    public enum ConnectionStringName
    {
        SetupServiceConnectionString,
        CommonServiceConnectionString,
    }

    /// <summary>
    /// How a connection string signs in to SQL Server.
    /// </summary>
    public enum ConnectionMode
    {
        WindowsAuthentification,
        SqlAuthentification,
    }
}
