/*
 * Declares a WCF contract for license setup: it saves a LicenseInitialization against a user
 * directory, initializes a provider license for that directory, replaces an old client id with a
 * new one, and runs a parameterless license update.
 */
using Lanlavik.Data;
using System;
using System.ServiceModel;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Initialization
{
    [StandardFaults]
    [ServiceContract]
    public interface ILicenseInitializationService : IServiceBase
    {
        [OperationContract]
        BusinessResult SaveLicenseInitialization(Guid userDirectoryId, LicenseInitialization licenseInitialization);

        [OperationContract]
        BusinessResult InitProviderLicense(Guid userDirectoryId);

        [OperationContract]
        BusinessResult UpdateClientId(string oldClientId, string newClientId);

        [OperationContract]
        BusinessResult UpdateLicence();
    }
}
