/*
 * Checks that a site added to a farm group before that group's sites were read is listed with them
 * once they are. The test service lists one shared site, whatever the group. The provider is
 * cleared in the constructor and in Dispose, so cached sites do not pass between tests. The test
 * reads all sites with a null group, adds a new site to a group, then reads that group and expects
 * both the server's site and the added one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The sites of a farm group, as the site lookup lists them and adds the one the user types.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class SiteDataProviderTests : IDisposable
    {
        public class SiteService : ISiteService
        {
            /// <summary>
            /// Static, so LoadSites and LoadSiteIds return the same site and the same id.
            /// </summary>
            public static readonly Site Shared = new Site { Id = Guid.NewGuid(), Number = "12345678" };

            public BusinessResult<List<Site>> LoadSites()
            {
                return new BusinessResult<List<Site>> { Value = new List<Site> { Shared } };
            }

            /// <summary>
            /// Every group's ids are only the shared site's id.
            /// </summary>
            public BusinessResult<List<Guid>> LoadSiteIds(Guid farmGroupId)
            {
                return new BusinessResult<List<Guid>> { Value = new List<Guid> { Shared.Id } };
            }

            public BusinessResult<List<Guid>> DeleteSites(List<Guid> ids) { throw new NotSupportedException(); }

            public BusinessResult AddSite(Site site) { throw new NotSupportedException(); }

            public BusinessResult UpdateSite(Site site) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(SiteService));
        private readonly SiteDataProvider _provider = new Screen().InstanceFor(SiteDataProvider.Description);

        public SiteDataProviderTests()
        {
            _provider.Clear();
        }

        public void Dispose()
        {
            _provider.Clear();
            _services.Dispose();
        }

        [Fact]
        public void ASiteAddedBeforeItsGroupWasListedJoinsTheGroupsSites()
        {
            Guid farmGroupId = Guid.NewGuid();
            var added = new Site { Id = Guid.NewGuid(), Number = "87654321" };

            // A null group reads all sites first, before this group has been read.
            _provider.LoadSites(null);
            // Added while the group's site ids have not been loaded yet.
            _provider.Add(added, farmGroupId);
            BusinessResult<List<Site>> sites = _provider.LoadSites(farmGroupId);

            Assert.True(sites.IsSuccess);
            // Sorted by number: 12345678 comes from the service and 87654321 is the added site.
            Assert.Equal(new[] { "12345678", "87654321" }, sites.Value.Select(site => site.Number).OrderBy(number => number));
        }
    }
}
