/*
 * Connect is a thin subclass of ConnectBase: each constructor forwards its arguments unchanged to
 * the matching base constructor, and the two static methods give shortcuts for building a
 * connection and opening it.
 */
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// Summary description for Connect.
  /// </summary>
  public class Connect : ConnectBase
  {
    /// <summary>
    /// Constructors
    /// </summary>
    public Connect()
    {
    }
    public Connect(ConnectionType connectionType)
      : base(connectionType)
    {
    }
    internal Connect(ConnectionType connectionType, string connectionString)
      : base(connectionType, connectionString)
    {
    }
    public Connect(string baseName)
      : base(baseName)
    {
    }
    public Connect(string baseName, ConnectionType connectionType)
      : base(baseName, connectionType)
    {
    }
    internal Connect(string dataSource, string baseName, ConnectionType connectionType)
      : base(dataSource, baseName, connectionType)
    {
    }
    /// <summary>
    /// This login overload fixes the connection type to ConnectionType.Unpooled; use the
    /// five-argument overload to choose another type.
    /// </summary>
    internal Connect(string dataSource, string baseName, string loginName, string passWord)
      : base(dataSource, baseName, loginName, passWord, ConnectionType.Unpooled)
    {
    }
    internal Connect(string dataSource, string baseName, string loginName, string passWord,
        ConnectionType connectionType)
      : base(dataSource, baseName, loginName, passWord, connectionType)
    {
    }

    /// <summary>
    /// Opened create method, calls its constructor and opens connection.
    /// </summary>
    /// <returns></returns>
    public static Connect OpenNew()
    {
      // The parameterless constructor relies on the base defaults, and Open is called before
      // returning, so callers receive an already opened connection.
      Connect connect = new Connect();
      connect.Open();
      return connect;
    }
    public static Connect Create(string connectionString)
    {
      // The null second argument routes to the (string, object) constructor, so the text goes to
      // the base as a full connection string, not as the base name taken by the single-string
      // constructor.
      return new Connect(connectionString, null);
    }
    internal Connect(string connectionString, object dummy)
      : base(connectionString, dummy)
    {
    }
  }
}
