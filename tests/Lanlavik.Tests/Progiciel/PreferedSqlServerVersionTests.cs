/*
 * Checks that PreferedSqlServerVersionConnectionStringRule, given a connection string that holds
 * only a catalog, fills in the data source picked by version among the names GetDataSources
 * returns. The nested Versions class acts as the version provider: it answers from its dictionary
 * and throws SqlHelperException for a name it does not hold, which is how an unreachable server
 * shows here. Each case then checks the chosen data source and that the catalog IP is kept.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// A connection string that names no server is pointed at the SQL Server of the newest version among the
    /// registered ones (or the oldest, when the older one is preferred); a server that cannot be reached is skipped.
    /// </summary>
    public class PreferedSqlServerVersionTests
    {
        private sealed class Versions : ISqlServerVersionProvider
        {
            public readonly Dictionary<string, Version> Known = new Dictionary<string, Version>();

            public Version GetSqlServerVersion(string dataSource)
            {
                Version version;
                if (Known.TryGetValue(dataSource, out version))
                {
                    return version;
                }
                throw new SqlHelperException("unreachable", null);
            }
        }

        [Theory]
        [InlineData(false, false, "new")]
        [InlineData(true, false, "old")]
        [InlineData(false, true, "mid")]
        public void TheServerOfThePreferredVersionIsChosen(bool preferOld, bool newestUnreachable, string expected)
        {
            // The run suffix makes the data source names of each case its own, so no case can meet
            // a name set up by another.
            string run = Guid.NewGuid().ToString("N");
            var versions = new Versions();
            versions.Known["old" + run] = new Version(11, 0);
            versions.Known["mid" + run] = new Version(13, 0);
            // When newestUnreachable is true, version 15 is never registered, so the lookup of
            // "new" throws and the choice falls to "mid" (13) over "old" (11).
            if (!newestUnreachable)
            {
                versions.Known["new" + run] = new Version(15, 0);
            }

            // With no preference and all reachable, "new" (15) is expected; with preferOld, "old"
            // (11).
            var rule = new PreferedSqlServerVersionConnectionStringRule(new SettableConnectionStringRule("Initial Catalog=IP"), versions)
            {
                GetDataSources = () => new[] { "mid" + run, "new" + run, "old" + run },
                IsOldSqlServerVersionPreferred = () => preferOld,
            };

            var chosen = new SqlConnectionStringBuilder(rule.GetConnectionString(ConnectionType.Admin));
            Assert.Equal(expected + run, chosen.DataSource);
            Assert.Equal("IP", chosen.InitialCatalog);
        }
    }
}
