/*
 * Sets up a client licence that would pass every other rule and sets the static server
 * configuration to the Fah hosting type. It then runs CheckLicenceValidityData.CollectValues
 * followed by CheckLicenceValidity.CheckValidity. Collecting values ends unsuccessfully,
 * ClientHasPaid reads false, and the validity check then refuses all access with the single
 * violation UnpaidBlockedAccess. The configuration is reset in finally because it is static state
 * read by other tests.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckValidity;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
using Lanlavik.Progiciel.Licence.CheckValidity;
using Lanlavik.Progiciel.Startup;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// A client licence on a free application hosting (FAH) server: the licensing server must say the client
    /// has paid; here it cannot be reached, so the licence check refuses the start.
    /// </summary>
    public class LicensingServerRefusalTests
    {
        /// <summary>
        /// Licence input that declines every question and supplies no activation.
        /// </summary>
        private sealed class Input : ILicenceInputProvider
        {
            public void Warning(string message) { }
            public void Failure(string message) { }
            public void Failure(string message, string accessKind, UsedVolumeCollection usedVolumes = null) { }
            public bool Activation(byte[] installKey, out byte[] activationKey) { activationKey = null; return false; }
            public bool Activation(IActivationProvider activationProvider) { return false; }
            public bool AskConfirmation(string message, string caption) { return false; }
            public bool AcceptTermsOfUse(string licenceName) { return false; }
            public bool IsInteractiveSession() { return false; }
            public event EventHandler<UserCanHandleLicenceWarningEventArgs> UserCanHandleLicenceWarnings { add { } remove { } }
            public bool UserCanHandleLicenceWarningsInternal(User authenticatedUser, InstalledLicence licence) { return false; }
        }

        /// <summary>
        /// Application information: version 2.0, minimum activation version 1.0, expiry two years
        /// ahead, and no internet connection; GetRadicalApplication throws NotSupportedException if
        /// called.
        /// </summary>
        private sealed class Application : IApplicationInfoProvider
        {
            public ApplicationDescription ApplicationInfo { get; } = new ApplicationDescription("PO", "") { ExpiryDate = DateTime.Today.AddYears(2), ActivationMinVersion = "1.0" };
            public RadicalApplication GetRadicalApplication() { throw new NotSupportedException(); }
            public Version GetActivationMinVersion() { return new Version(1, 0); }
            public DateTime GetExpiryDate() { return ApplicationInfo.ExpiryDate; }
            public Version GetApplicationVersion() { return new Version(2, 0); }
            public void SetCurrentInfoInContext(User authenticatedUser, InstalledLicence currentLicence) { }
            public void SetCurrentDomainInContext(int domainId, string dataSetLabel) { }
            public User GetCurrentUserFromContext() { return null; }
            public bool CheckInternetConnection() { return false; }
            public LicenceSelectionMode LicenceSelectionMode { get { return default(LicenceSelectionMode); } }
            public IdentificationKind IdentificationKind { get; set; }
            public void SendParametersToNative() { }
            public void NotifyLockedSecondaryLicence(InstalledLicence lockedLicence) { }
            public void NotifyInvalidLicence() { }
            public BusinessResult BeforeDomainInitialization(ApplicationDescription applicationInfo, string[] oldInstances, string newInstance) { return new BusinessResult(); }
        }

        [Fact]
        public void UnreachableLicensingServerCountsAsUnpaidAndRefusesTheStart()
        {
            // The machine id is shared by the activation and the CollectValues call, so the
            // machine check passes.
            Guid machine = Guid.NewGuid();
            // Activated today on this machine with version 2.0, last used yesterday and expiring
            // in a year: none of the date, machine or version rules refuses it.
            var licence = new InstalledLicence
            {
                ClientId = "C1", ProviderClientId = "C1", LicenceId = "12345", ClientKind = ClientKind.Individual, LockingReason = "",
                ExpirationDate = DateTime.Today.AddYears(1), DateOfLastUse = DateTime.Today.AddDays(-1),
                LastActivation = new Activation { Date = DateTime.Today, MachineId = machine, Version = new Version(2, 0), MaxAuthorizedVersion = new Version(3, 0) },
            };
            // Fah hosting is what makes the paid state matter for this licence.
            ServiceApplicationConfigurationHelper.ServerConfiguration = new ServerConfiguration { HostingType = HostingType.Fah };
            try
            {
                var data = new CheckLicenceValidityData();
                BusinessResult collected;
                // Today's date is passed as the system date; the collected BusinessResult reports
                // what could not be gathered.
                data.CollectValues(machine, licence, DateTime.Today, false, new Input(), true, new Application(), null, out collected);

                Assert.False(collected.IsSuccess);
                // The paid state could not be confirmed, so it reads as unpaid.
                Assert.False(data.ClientHasPaid());

                BusinessResult br;
                Assert.Equal(LicenceValidity.None, CheckLicenceValidity.CheckValidity(data, out br));
                // The unpaid state alone refuses the start, with exactly one violation.
                Assert.Equal(FrameworkBusinessErrorKinds.ProtectionRef.UnpaidBlockedAccess, br.Violations.Single().ErrorKind);
            }
            finally
            {
                // Reset even when an assertion fails, since the configuration is static and shared
                // with other tests.
                ServiceApplicationConfigurationHelper.ServerConfiguration = null;
            }
        }
    }
}
