/*
 * Runs the start's licence check and a licence install through the in-process host that
 * PorcServices sets up for InstalledLicenceService. Being in PorcServicesCollection, these tests
 * run one at a time with the others of that collection that share the same hosting. The first test
 * points the connection string rule at a server that cannot be reached, and expects CheckLicence
 * to throw the SqlException and to return no licence. The second calls InstallLicence directly
 * with an empty stream and with bytes that are not a licence, and checks that the two cases are
 * reported differently.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Deployment;
using Lanlavik.Progiciel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.Startup;
using Lanlavik.ServiceModel;
using Lanlavik.Tests.PorcClient;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The licence check of the start, client (LicenceProvider) to server (InstalledLicenceService) through the
    /// in-process service path.
    /// </summary>
    [Collection(PorcServicesCollection.Name)]
    public class LicenceServiceInProcessTests
    {
        /// <summary>
        /// Loopback port 1, a one-second connect timeout and pooling off: the attempt to connect
        /// ends quickly and cannot reuse a pooled connection from another test.
        /// </summary>
        private const string UnreachableServer = "Data Source=tcp:127.0.0.1,1;Initial Catalog=IP;User ID=u;Password=p;Connect Timeout=1;Pooling=false";

        /// <summary>
        /// Licence input for a session that is not interactive: every question is declined and no
        /// activation key is given, so no user answer can change the outcome.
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

        [Fact]
        public void WithoutAReadableLicenceStoreTheCheckGivesNoLicence()
        {
            // The rule context is disposed before the services context, in the reverse order of
            // the using statements.
            using (new PorcServices(typeof(InstalledLicenceService)))
            using (new ConnectionStringRuleContext(new SettableConnectionStringRule(UnreachableServer)))
            {
                BusinessResult br = null;
                InstalledLicence licence = null;
                // Record.Exception captures what CheckLicence throws; licence stays null because
                // the assignment is skipped when the call throws.
                Exception refusal = Record.Exception(() => licence = new LicenceProvider().CheckLicence("C1", 1, "PO", new Input(), null, new User(), out br));

                // The database failure surfaces as the SqlException itself, not wrapped and not
                // turned into a violation.
                Assert.IsType<SqlException>(refusal);
                Assert.Null(licence);
            }
        }

        [Fact]
        public void AStreamThatIsNoLicenceIsNotInstalled()
        {
            using (new PorcServices(typeof(InstalledLicenceService)))
            {
                // The interface is obtained through ServiceProviderHelper, while the services
                // context of this block is active.
                IInstalledLicenceService service = ServiceProviderHelper<IInstalledLicenceService>.Instance;

                // An empty stream is reported, not thrown: exactly one violation, of kind
                // EmptyLicenceStream.
                InstallLicenceResponse empty = service.InstallLicence(new InstallLicenceParameters { InStream = new MemoryStream() });
                Assert.Equal(FrameworkBusinessErrorKinds.ProtectionRef.EmptyLicenceStream, empty.Br.Violations.Single().ErrorKind);

                // 64 bytes of a single repeated value make a stream that is not empty but is not a
                // licence either.
                var garbage = new InstallLicenceParameters { InStream = new MemoryStream(Enumerable.Repeat((byte)0x5A, 64).ToArray()) };
                // Content that cannot be read as a licence throws LicenceFormatException instead
                // of giving a violation.
                Assert.Throws<LicenceFormatException>(() => service.InstallLicence(garbage));
            }
        }
    }
}
