using System;
using System.Collections.Concurrent;
using Lanlavik.Data.SqlClient;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// The SQL Server versions of the data sources, each read once from its server (SqlHelper.SqlServerVersion) and
  /// then kept for the life of the process. A server that cannot be reached is asked again at the next call.
  /// </summary>
  internal class SqlServerVersionCache : ISqlServerVersionProvider
  {
    private static readonly SqlServerVersionCache _instance = new SqlServerVersionCache();

    private readonly ConcurrentDictionary<string, Version> _versions = new ConcurrentDictionary<string, Version>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// The cache of the process.
    /// </summary>
    public static SqlServerVersionCache Instance
    {
      get { return _instance; }
    }

    /// <inheritdoc/>
    public Version GetSqlServerVersion(string dataSource)
    {
      return _versions.GetOrAdd(dataSource ?? string.Empty, source => new SqlHelper(source).SqlServerVersion);
    }
  }
}
