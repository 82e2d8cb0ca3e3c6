using System;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Thirds;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    public class ThirdLookupKeyTests
    {
        // The third lookup keeps its selection by these keys: a farm third and the repository entry it comes from are
        // two selections, the same third read again is the same one.
        [Fact]
        public void KeysAreEqualOnlyWhenThirdRepositoryEntryAndSourceAllMatch()
        {
            Guid third = Guid.NewGuid();
            var entry = new RepositoryConceptEntityKey { Id = Guid.NewGuid(), RepositoryId = Guid.NewGuid() };
            var key = new ThirdLookupKey { ThirdId = third, RepositoryConceptKey = entry };
            var again = new ThirdLookupKey { ThirdId = third, RepositoryConceptKey = entry };
            var fromRepository = new ThirdLookupKey { ThirdId = third, RepositoryConceptKey = entry, IsRepositorySource = true };

            Assert.True(key == again);
            Assert.Equal(key.GetHashCode(), again.GetHashCode());
            Assert.True(key != fromRepository);
            Assert.False(key.Equals(third));
        }
    }
}
