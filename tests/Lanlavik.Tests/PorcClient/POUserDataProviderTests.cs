/*
 * Checks that the user provider does not hand back one farm group's users for another group. The
 * test service answers LoadUsers with a single user whose login carries the farm group id, so the
 * login shows which group a list was loaded for. The test loads two groups in turn through a
 * provider resolved from an empty screen. It expects the second call to return only the second
 * group's user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.Data.Domain;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>The users of a farm group, as the user lookup and the portfolio screens read them for the group in use.</summary>
    [Collection(PorcServicesCollection.Name)]
    public class POUserDataProviderTests : IDisposable
    {
        public class UserService : IPOUserService
        {
            public BusinessResult<List<POUser>> LoadUsers(Guid? farmGroupId)
            {
                // The login is "porcher" followed by the group id; for a null group, string
                // concatenation adds nothing and the login is just "porcher".
                return new BusinessResult<List<POUser>> { Value = new List<POUser> { new POUser { Id = Guid.NewGuid(), Login = "porcher" + farmGroupId } } };
            }

            /// <summary>
            /// Every other member throws, so a call the test does not expect fails it.
            /// </summary>
            public BusinessResult<POUser> LoadUser(Guid userId) { throw new NotSupportedException(); }

            public BusinessResult<POUser> LoadUserByUserDirectoryId(Guid userDirectoryId) { throw new NotSupportedException(); }

            public BusinessResult<POUserData> LoadUserDataByUserDirectoryId(Guid userDirectoryId) { throw new NotSupportedException(); }

            public BusinessResult<IEnumerable<User>> LoadUsersDirectory(int domainId) { throw new NotSupportedException(); }

            public BusinessResult<User> LoadUserDirectory(Guid userId) { throw new NotSupportedException(); }

            public BusinessResult<Guid> AddUser(Guid? farmGroupId, POUser user) { throw new NotSupportedException(); }

            public BusinessResult AddUserDirectory(POUser user) { throw new NotSupportedException(); }

            public BusinessResult<Guid> UpdateUser(Guid? farmGroupId, POUser user) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> DeleteUsers(Guid? farmGroupId, List<Guid> userIds, Guid currentUserId) { throw new NotSupportedException(); }

            public BusinessResult<bool> ExistUserByUserDirectoryId(Guid userDirectoryId) { throw new NotSupportedException(); }

            public BusinessResult<List<Guid>> ExistUsersByUserDirectoryIds(List<Guid> userDirectoryIds) { throw new NotSupportedException(); }

            public BusinessResult<int> GetVolumeUsersNumber() { throw new NotSupportedException(); }
        }

        private sealed class Screen : BusinessDataProviderBase
        {
        }

        /// <summary>
        /// Registers the user service for this test instance; Dispose removes it.
        /// </summary>
        private readonly PorcServices _services = new PorcServices(typeof(UserService));

        public void Dispose()
        {
            _services.Dispose();
        }

        [Fact]
        public void AnotherFarmGroupGetsItsOwnUsers()
        {
            POUserDataProvider provider = new Screen().InstanceFor(POUserDataProvider.Description);
            Guid first = Guid.NewGuid();
            Guid second = Guid.NewGuid();

            // The first group's load comes first, so the second call would return the first
            // group's user if the provider reused it.
            provider.LoadUsers(first);
            BusinessResult<IEnumerable<POUser>> users = provider.LoadUsers(second);

            Assert.True(users.IsSuccess);
            // Exactly one login, the second group's, shows that the first group's user is not part
            // of the answer.
            Assert.Equal(new[] { "porcher" + second }, users.Value.Select(user => user.Login));
        }
    }
}
