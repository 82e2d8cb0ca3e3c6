/*
 * Chooses the server used when the inner rule's connection string has no data source. It lists
 * candidate servers, asks the version provider for each server's version and returns the newest
 * one, or the oldest when IsOldSqlServerVersionPreferred returns true. A server whose probe fails
 * goes into a process-wide MemoryCache ignore list, so later lookups skip it without probing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using System.Runtime.Caching;


namespace Lanlavik.Progiciel.Data
{

  /// <summary>
  /// Permet de retouner la version de sqlServer préférée pour la connection.
  /// </summary>
  /// <remarks>
  /// Si on a 2 sqlServer et si la base de donnée est prèsente sur ces 2 sqlServer on donne la version la plus recente, sinon on donne la version présente.
  /// </remarks>
  internal class PreferedSqlServerVersionConnectionStringRule : FallbackDataSourceConnectionStringRuleBase
  {
    private ISqlServerVersionProvider _sqlServerVersionProvider;

    public PreferedSqlServerVersionConnectionStringRule(ConnectionStringRuleBase rule)
      : this(rule, SqlServerVersionCache.Instance)
    {
    }

    /// <summary>
    /// Both delegates are instance fields that can be replaced after construction. By default the
    /// candidates come from SqlHelper.GetDataSources and the newest version wins.
    /// </summary>
    [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
    internal Func<IEnumerable<string>> GetDataSources =
      () => SqlHelper.GetDataSources();

    internal Func<bool> IsOldSqlServerVersionPreferred =
      () => false;

    public PreferedSqlServerVersionConnectionStringRule(ConnectionStringRuleBase rule, ISqlServerVersionProvider sqlServerVersionProvider)
      : base(rule)
    {
      _sqlServerVersionProvider = sqlServerVersionProvider;
    }

    internal override string GetFallbackDataSource()
    {
      IEnumerable<string> dataSources =
        GetDataSources();
      return GetPreferedDataSource(dataSources);
    }

    private string GetPreferedDataSource(IEnumerable<string> dataSources)
    {
      if (dataSources == null || dataSources.IsEmpty())
      {
        return string.Empty;
      }

      Dictionary<string, Version> singleSqlServers =
        new Dictionary<string, Version>();

      // The provider is called while a ConnectionStringRuleContext over the inner rule is in
      // scope. That context is disposed once the loop ends, before any sorting.
      using (new ConnectionStringRuleContext(InnerRule))
      {
        foreach (var dataSource in dataSources.Where(ds => !MustIgnoreDataSource(ds)))
        {
          try
          {
            // A name listed twice makes Add throw ArgumentException, which is not a caught kind
            // and so propagates to the caller.
            singleSqlServers.Add(dataSource,
                                  _sqlServerVersionProvider.GetSqlServerVersion(dataSource));
          }
          catch (Exception ex)
          {
            // Only SqlHelperException and SqlException mark a server as unreachable; such a server
            // is traced and then ignored. Any other exception is rethrown with its stack intact.
            if (ex is SqlHelperException || ex is SqlException)
            {
              Trace.Write(ex, TraceLevel.Error);
              AddToIgnoreList(dataSource);
            }
            else
            {
              throw;
            }
          }
        }
      }

      if (singleSqlServers.IsEmpty())
      {
        return string.Empty;
      }

      // Servers that report a null version are dropped, and the rest are sorted ascending. For A
      // at 11.0 and B at 13.0, Last gives B and First gives A.
      var singleSqlServersOrderBy = from i in singleSqlServers
                                    where i.Value != null
                                    orderby i.Value
                                    select i;

      if (!singleSqlServersOrderBy.Any())
      {
        return string.Empty;
      }

      if (IsOldSqlServerVersionPreferred())
      {
        return singleSqlServersOrderBy.First().Key;
      }

      return singleSqlServersOrderBy.Last().Key;      
    }

    private const string IGNORELIST_CACHE_REGION = "Lanlavik.Progiciel.Data.PreferedSqlServerVersionConnectionStringRule/";

    private static void AddToIgnoreList(string dataSource)
    {
      var cacheKey = IGNORELIST_CACHE_REGION + (dataSource ?? "%NULL%");
      // The entry expires five minutes after it was last read. MustIgnoreDataSource reads it on
      // every lookup, so a server checked at least every five minutes stays ignored. Add never
      // replaces an existing key.
      var policy = new CacheItemPolicy()
        {
          SlidingExpiration = new TimeSpan(0, 5, 0)
        };
      MemoryCache.Default.Add(cacheKey, dataSource, policy);
    }

    private static bool MustIgnoreDataSource(string dataSource)
    {
      var cacheKey = IGNORELIST_CACHE_REGION + (dataSource ?? "%NULL%");
      if (MemoryCache.Default.Get(cacheKey) != null)
      {
        return true;
      }
      return false;
    }
  }
}
