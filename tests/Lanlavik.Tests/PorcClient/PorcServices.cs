using System;
using System.Collections.Generic;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration.Internal;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    /// <summary>
    /// Serves the Porc contracts in-process (DirectCall) from the given implementations, entered in the
    /// service register the way the application server records its services.
    /// </summary>
    public sealed class PorcServices : IDisposable
    {
        private readonly List<RegisterClassInfo> _previousRegister;

        public PorcServices(params Type[] implementations)
        {
            _previousRegister = AssemblyServicesAttribute.RegisterServicesList;
            var register = new List<RegisterClassInfo>();
            foreach (Type implementation in implementations)
            {
                register.Add(new RegisterClassInfo { AlmostFullNameType = implementation.AssemblyQualifiedName, FullNameType = implementation.FullName });
            }
            AssemblyServicesAttribute.RegisterServicesList = register;
            ServiceProviderHelperBase.TestServiceProvider = new InProcessServiceProvider();
        }

        public void Dispose()
        {
            ServiceProviderHelperBase.TestServiceProvider = null;
            AssemblyServicesAttribute.RegisterServicesList = _previousRegister;
        }
    }

    /// <summary>
    /// The tests that swap the process-wide test service provider, run one after the other.
    /// </summary>
    [CollectionDefinition(Name)]
    public sealed class PorcServicesCollection
    {
        public const string Name = "In-process service provider";
    }
}
