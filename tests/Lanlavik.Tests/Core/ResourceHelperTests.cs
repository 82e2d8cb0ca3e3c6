/*
 * Checks that ResourceHelper reads labels from an assembly registered under a root name and
 * formats their arguments. It also covers reading integers, returning the id itself for an unknown
 * key, and prefix aliases.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Resources;
using Xunit;

namespace Lanlavik.Tests.Core
{
    public class ResourceHelperTests
    {
        private static ResourceHelper Registered()
        {
            var resources = new ResourceHelper();
            // Registers the test assembly by its file path under the root "Lanlavik.Tests.Core".
            resources.RegisterAssembly(typeof(ResourceHelperTests).Assembly.Location, "Lanlavik.Tests.Core");
            return resources;
        }

        [Fact]
        public void LabelsComeFromTheRegisteredAssemblyElseTheirId()
        {
            ResourceHelper resources = Registered();

            Assert.Equal("Female", resources.GetString(Sex.Female.GetResourceId()));
            Assert.Equal("The farm F1 already exists", resources.GetString("Core.Errors.FarmExists", "F1"));
            Assert.Equal(20, resources.GetInteger("Startup.DomainInitialization.MaxLoginSize"));
            // A key with no resource comes back unchanged as its own id.
            Assert.Equal("Core.Errors.Unknown", resources.GetString("Core.Errors.Unknown"));
        }

        [Fact]
        public void AnAliasRedirectsAPrefix()
        {
            ResourceHelper resources = Registered();
            // Ids starting with "Client." are looked up under "Core.", so
            // "Client.Breeding.Sex.Female" finds the Female label.
            resources.SetResourcesAlias("Client.", "Core.");

            Assert.Equal("Female", resources.GetString("Client.Breeding.Sex.Female"));
        }
    }
}
