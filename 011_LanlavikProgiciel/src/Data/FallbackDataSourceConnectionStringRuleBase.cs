/*
 * Wraps another connection string rule and adds a data source only where one is missing. It asks
 * the inner rule for the string and calls the subclass's GetFallbackDataSource only when that
 * string is non-empty but names no server. Cache members forward straight to the inner rule.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using FallbackRule = Lanlavik.Data.ConnectionStringRuleBase;

namespace Lanlavik.Progiciel.Data
{
  internal abstract class FallbackDataSourceConnectionStringRuleBase : FallbackRule
  {
    internal abstract string GetFallbackDataSource();

    protected FallbackRule InnerRule { get; set; }

    internal FallbackDataSourceConnectionStringRuleBase(FallbackRule rule)
    {
      Requires.NotNull(rule,
                       "rule");
      InnerRule = rule;
    }

    public override string GetConnectionString(Lanlavik.Data.ConnectionType connectionType)
    {
      string connectionString =
        InnerRule.GetConnectionString(connectionType);

      // A null or empty inner result is returned unchanged. Any other string always passes through
      // SqlConnectionStringBuilder, so it comes back rebuilt even when it already had a server.
      // With fallback SRV1, "Initial Catalog=Db" comes back with Data Source=SRV1 added.
      if (!connectionString.IsNullOrEmpty())
      {
        SqlConnectionStringBuilder builder =
          new SqlConnectionStringBuilder(connectionString);

        if (builder.DataSource.IsNullOrEmpty())
        {
          builder.DataSource = GetFallbackDataSource();
        }

        connectionString =
          builder.ConnectionString;
      }
      return connectionString;
    }

    public override void ClearCurrentCacheConnectionString()
    {
      InnerRule.ClearCurrentCacheConnectionString();
    }

    public override void ClearAllCacheConnectionStrings()
    {
      InnerRule.ClearAllCacheConnectionStrings();
    }

    internal override IEnumerable<string> GetCachedConnectionStrings()
    {
      return InnerRule.GetCachedConnectionStrings();
    }
  }
}
