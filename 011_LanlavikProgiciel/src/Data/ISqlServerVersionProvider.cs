using System;

namespace Lanlavik.Progiciel.Data
{
  /// <summary>
  /// Gives the version of the SQL Server behind a data source.
  /// </summary>
  internal interface ISqlServerVersionProvider
  {
    /// <summary>
    /// Version of the SQL Server of <paramref name="dataSource"/>.
    /// </summary>
    Version GetSqlServerVersion(string dataSource);
  }
}
