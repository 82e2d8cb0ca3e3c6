/*
 * Supplies a fixed server name as the fallback data source. The constructor checks dataSource with
 * Requires.NotNull and stores it, and GetFallbackDataSource returns it whenever the base class
 * finds a connection string with no data source.
 */
using System.Data.SqlClient;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data
{
  internal class FallbackDataSourceConnectionStringRule : FallbackDataSourceConnectionStringRuleBase
  {
    private readonly string _fallbackDataSource;

    internal FallbackDataSourceConnectionStringRule(ConnectionStringRuleBase rule, string dataSource)
      : base(rule)
    {
      Requires.NotNull(dataSource,
                       "dataSource");
      _fallbackDataSource = dataSource;
    }

    internal override string GetFallbackDataSource()
    {
      return _fallbackDataSource;
    }


  }
}
