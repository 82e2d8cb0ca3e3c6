/*
 * Checks that the profile provider reads profiles from the server once, serves later reads from
 * its cache, and reads them again after the cache is cleared through CacheHelper. The test service
 * builds its answer from the static Names list at each call, so changing Names between calls shows
 * whether a read reached the service. Dispose also clears the profile cache, so a later test does
 * not start with these profiles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    // The profiles that the profile rights editor (037 Administration InputPOProfileModule) reads through the profile
    // provider's cache: read from the server once, then again only after the editor clears the cache on a save.
    [Collection(PorcServicesCollection.Name)]
    public class ProfileCacheTests : IDisposable
    {
        public class ProfileService : IPOProfileService
        {
            /// <summary>
            /// Static and replaced by the test between reads; LoadProfiles reads it anew at each
            /// call.
            /// </summary>
            public static List<string> Names = new List<string>();

            public BusinessResult<List<POProfile>> LoadProfiles(POContext poContext)
            {
                // Gives new ids at each call, so the tests compare names only.
                return new BusinessResult<List<POProfile>> { Value = Names.Select(name => new POProfile { Id = Guid.NewGuid(), Name = name }).ToList() };
            }

            public BusinessResult<POProfile> LoadProfile(Guid profileId) { throw new NotSupportedException(); }

            public BusinessResult<List<POUserProfile>> LoadUserProfiles(Guid userId) { throw new NotSupportedException(); }

            public BusinessResult AddProfile(POProfile profile) { throw new NotSupportedException(); }

            public BusinessResult UpdateProfile(POProfile profile) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteProfiles(List<Guid> profileIds) { throw new NotSupportedException(); }

            public BusinessResult UpdateProfileLicence(POContext context, List<string> notValidFunctionNames) { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        private readonly PorcServices _services = new PorcServices(typeof(ProfileService));

        public void Dispose()
        {
            // Cleared by description rather than through this provider, so the profiles read here
            // are not served to a later test.
            CacheHelper.ClearAllCache(POProfileDataProvider.POProfileCacheDescription);
            _services.Dispose();
        }

        [Fact]
        public void TheProfilesAreReadOnceAndAgainAfterTheEditorClearsTheCache()
        {
            POProfileDataProvider provider = new Screen().InstanceFor(POProfileDataProvider.Description);
            ProfileService.Names = new List<string> { "Admin" };

            List<POProfile> first = provider.LoadProfiles(new POContext()).Value;
            // Names is changed after the first read: the second read still returns only Admin,
            // which shows it came from the cache.
            ProfileService.Names = new List<string> { "Admin", "Technician" };
            List<POProfile> cached = provider.LoadProfiles(new POContext()).Value;
            // The next read, after this clear, goes back to the service and sees the new Names.
            CacheHelper.ClearAllCache(POProfileDataProvider.POProfileCacheDescription);
            List<POProfile> reloaded = provider.LoadProfiles(new POContext()).Value;

            Assert.Equal(new[] { "Admin" }, first.Select(profile => profile.Name));
            Assert.Equal(new[] { "Admin" }, cached.Select(profile => profile.Name));
            // Sorted, so the order of the reloaded list is not part of the check.
            Assert.Equal(new[] { "Admin", "Technician" }, reloaded.Select(profile => profile.Name).OrderBy(name => name));
        }
    }
}
