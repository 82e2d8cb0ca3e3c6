/*
 * Drives CheckLicenceValidity.CheckValidity and CheckActivationRequired with the Data
 * implementation of ICheckLicenceValidityData. Every date handed to the checks derives from the
 * fixed Today, and every machine comparison uses the fixed Machine id. ActivatedClientLicence
 * builds a licence that passes every rule; each test changes only what one rule looks at, then
 * checks three things: the validity level, the single violation, and, for volumes, what the check
 * writes onto the licence and how often it saves it.
 */
using System;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Data.Licence.ActivationProcess;
using Lanlavik.Progiciel.Data.Licence.CheckValidity;
using Lanlavik.Progiciel.Data.Licence.CheckVolumes;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The validity rules of an installed licence (CheckLicenceValidity.CheckValidity).
    /// </summary>
    public class LicenceValidityTests
    {
        /// <summary>
        /// Fixed reference date, so the outcome does not depend on the day the tests run.
        /// </summary>
        private static readonly DateTime Today = new DateTime(2026, 6, 15);
        /// <summary>
        /// The machine the data reports; an activation recorded with any other id counts as made on
        /// another machine.
        /// </summary>
        private static readonly Guid Machine = new Guid("6f1c1f7e-3a52-4b8e-9c53-0d2b5a1e7c11");

        /// <summary>
        /// The warning delays, minimum version and application expiration are constants, while
        /// SystemDate, LastUseDate, IsConnected and the licence are set by each test.
        /// </summary>
        private sealed class Data : ICheckLicenceValidityData
        {
            public ProtectionStep CurrentStep { get; set; }
            public bool IsEmployee { get; set; }
            public InstalledLicence InstalledLicence { get; set; }
            public Guid MachineId { get { return Machine; } }
            public Version MinAuthorizedVersion { get { return new Version(1, 0, 0, 0); } }
            public bool IsConnected { get; set; }
            public DateTime SystemDate { get; set; }
            public bool IsFah { get { return false; } }
            public DateTime? LastUseDate { get; set; }
            public bool ClientHasPaid() { return true; }
            /// <summary>
            /// Counts SaveLicence calls so a test can check that a licence changed by the check is
            /// saved exactly once.
            /// </summary>
            public int Saved;
            public void SaveLicence(InstalledLicence installedLicence) { Saved++; }
            public DateTime ApplicationExpirationDate { get { return Today.AddYears(5); } }
            public int WarningDelayBeforeLicenceExpiration { get { return 30; } }
            public int WarningDelayBeforeSecondaryLicenceExpiration { get { return 15; } }
            public int WarningDelayBeforeDemoExpiration { get { return 10; } }
            /// <summary>
            /// Twenty days: the delay the volume test expects between finding exhausted volumes and
            /// the locking date.
            /// </summary>
            public int WarningDelayBeforeVolumesExhausted { get { return 20; } }
            public bool UserCanHandleLicenceWarnings { get { return true; } }
        }

        private static Data ActivatedClientLicence()
        {
            // Individual licence expiring in a year, activated ten days ago on this machine with
            // version 2.0 and a maximum of 3.0, with an empty locking reason.
            var licence = new InstalledLicence
            {
                ClientId = "C1", ProviderClientId = "C1", LicenceId = "12345", ClientKind = ClientKind.Individual,
                ExpirationDate = Today.AddYears(1), ActivationRequired = true, LockingReason = "",
                LastActivation = new Activation { Date = Today.AddDays(-10), MachineId = Machine, Version = new Version(2, 0), MaxAuthorizedVersion = new Version(3, 0) },
            };
            // Last use yesterday and system date today, so the clock has moved forward and the
            // date check passes.
            return new Data { InstalledLicence = licence, SystemDate = Today, LastUseDate = Today.AddDays(-1) };
        }

        /// <summary>
        /// Serialises a used-volumes record holding one exhausted counter (520 used against 500
        /// installed) and returns its bytes, after the default licence keys have been set.
        /// </summary>
        private static byte[] ExhaustedVolumes()
        {
            DefaultLicenceKeys.SetDefaultLicenceKeys();
            var usedVolumes = new UsedVolumesData { LastCheck = Today, ExhaustedVolumes = true };
            usedVolumes.UsedVolumes.Add(new UsedVolume { Code = "SOWS", Value = 520, InstalledValue = 500, Exhausted = true });
            using (var container = new UsedVolumesDataContainer())
            {
                container.Write(usedVolumes);
                var bytes = new MemoryStream();
                // CopyTo reads from the stream's current position, so the stream is rewound to
                // copy the whole written record.
                container.UsedVolumesStream.Seek(0, SeekOrigin.Begin);
                container.UsedVolumesStream.CopyTo(bytes);
                return bytes.ToArray();
            }
        }

        [Fact]
        public void ActivatedLicenceWithinItsDatesIsReadWrite()
        {
            Data data = ActivatedClientLicence();

            BusinessResult br;
            // An untouched licence gives full access, no violation and no locking date.
            Assert.Equal(LicenceValidity.ReadWrite, CheckLicenceValidity.CheckValidity(data, out br));
            Assert.Empty(br.Violations);
            Assert.Null(data.InstalledLicence.LockingDate);
        }

        [Theory]
        [InlineData("date set back")]
        [InlineData("no last use recorded")]
        [InlineData("activation deadline passed")]
        [InlineData("activated on another machine after the deadline")]
        [InlineData("locking date passed")]
        public void RefusedLicenceGivesNoAccess(string rule)
        {
            Data data = ActivatedClientLicence();
            InstalledLicence licence = data.InstalledLicence;
            int expected = 0;
            switch (rule)
            {
                case "date set back":
                    // A last use two days in the future means the system date went backwards,
                    // which gives InvalidSystemDate.
                    data.LastUseDate = Today.AddDays(2);
                    expected = FrameworkBusinessErrorKinds.ProtectionRef.InvalidSystemDate;
                    break;
                case "no last use recorded":
                    // With no last use recorded, the same InvalidSystemDate is given.
                    data.LastUseDate = null;
                    expected = FrameworkBusinessErrorKinds.ProtectionRef.InvalidSystemDate;
                    break;
                case "activation deadline passed":
                    // Never activated, with the activation deadline passed yesterday.
                    licence.LastActivation = null;
                    licence.ActivationExpirationDate = Today.AddDays(-1);
                    expected = FrameworkBusinessErrorKinds.ProtectionRef.ActivationDeadlineExceeded;
                    break;
                case "activated on another machine after the deadline":
                    // Still activated, but on another machine, with the deadline passed; this
                    // gives its own kind, distinct from never activated.
                    licence.LastActivation.MachineId = Guid.NewGuid();
                    licence.ActivationExpirationDate = Today.AddDays(-1);
                    expected = FrameworkBusinessErrorKinds.ProtectionRef.ActivationDateExceededAndBadMachine;
                    break;
                case "locking date passed":
                    // Activation is no longer required, so only the dates decide: expired 40 days
                    // ago, locking date three days past.
                    licence.ActivationRequired = false;
                    licence.ExpirationDate = Today.AddDays(-40);
                    licence.LockingDate = Today.AddDays(-3);
                    licence.LockingReason = LockingReason.ExpiredLicence;
                    expected = FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceeded;
                    break;
            }

            BusinessResult br;
            // Every case refuses all access and gives exactly one violation, of the expected kind.
            Assert.Equal(LicenceValidity.None, CheckLicenceValidity.CheckValidity(data, out br));
            Assert.Equal(expected, br.Violations.Single().ErrorKind);
        }

        [Fact]
        public void ExhaustedVolumesLockTheLicenceAfterTheDelayThenLeaveItReadOnly()
        {
            Data data = ActivatedClientLicence();
            // The exhausted-volumes record is attached to the licence as the serialised bytes.
            data.InstalledLicence.UsedVolumesData = ExhaustedVolumes();

            BusinessResult br;
            // The first check still grants ReadWrite, since the locking date is not yet set.
            Assert.Equal(LicenceValidity.ReadWrite, CheckLicenceValidity.CheckValidity(data, out br));
            // The check itself marks the licence as locked for exhausted volumes.
            Assert.Equal(LockingReason.VolumeExhausted, data.InstalledLicence.LockingReason);
            // Locking date = Today + WarningDelayBeforeVolumesExhausted (20 days).
            Assert.Equal(Today.AddDays(20), data.InstalledLicence.LockingDate);
            // The changed licence is saved once through SaveLicence.
            Assert.Equal(1, data.Saved);
            // The single violation is a VolumeViolation warning that lists the exhausted counter.
            var warning = Assert.IsType<CheckLicenceValidity.VolumeViolation>(br.Violations.Single());
            Assert.Equal(FrameworkBusinessErrorKinds.ProtectionRef.BlockingDateIsNear, warning.ErrorKind);
            Assert.Equal("SOWS", warning.ExhaustedUsedVolumes.Single().Code);

            // Today + 21 is one day past the locking date.
            data.SystemDate = Today.AddDays(21);
            // Last use moves to Today so the system date is still later than it and the date check
            // passes.
            data.LastUseDate = Today;
            // Past the volume locking date the licence drops to ReadOnly; because it was activated
            // on this machine the kind is LockingDateExceededAndGoodMachine.
            Assert.Equal(LicenceValidity.ReadOnly, CheckLicenceValidity.CheckValidity(data, out br));
            Assert.Equal(FrameworkBusinessErrorKinds.ProtectionRef.LockingDateExceededAndGoodMachine, br.Violations.Single().ErrorKind);
        }
    
        [Theory]
        [InlineData("activated here", ActivationRequired.None)]
        [InlineData("school licence", ActivationRequired.None)]
        [InlineData("activated on another machine", ActivationRequired.Mandatory)]
        [InlineData("never activated", ActivationRequired.Mandatory)]
        [InlineData("activated with a version below the minimum", ActivationRequired.Mandatory)]
        [InlineData("newer version installed, connected", ActivationRequired.Optional)]
        [InlineData("newer version installed, offline", ActivationRequired.None)]
        [InlineData("last activation too old, connected", ActivationRequired.Optional)]
        public void ActivationRequiredFollowsMachineVersionAndAge(string situation, ActivationRequired expected)
        {
            Data data = ActivatedClientLicence();
            InstalledLicence licence = data.InstalledLicence;
            // The installed version equals the activated 2.0 unless a case raises it.
            Version installed = new Version(2, 0);
            switch (situation)
            {
                // A school licence with no activation needs none, unlike an individual licence
                // never activated, which gives Mandatory.
                case "school licence": licence.ClientKind = ClientKind.School; licence.LastActivation = null; break;
                case "activated on another machine": licence.LastActivation.MachineId = Guid.NewGuid(); break;
                case "never activated": licence.LastActivation = null; break;
                // An activation made with 0.9, below the minimum authorised version 1.0, makes
                // activation mandatory again.
                case "activated with a version below the minimum": licence.LastActivation.Version = new Version(0, 9); break;
                // A version of 2.1 installed over an activation made with 2.0 makes activation
                // Optional when connected and None when offline.
                case "newer version installed, connected": installed = new Version(2, 1); data.IsConnected = true; break;
                case "newer version installed, offline": installed = new Version(2, 1); break;
                // Activated 31 days ago and connected gives Optional, whereas the default of ten
                // days ago gives None.
                case "last activation too old, connected": licence.LastActivation.Date = Today.AddDays(-31); data.IsConnected = true; break;
            }

            Assert.Equal(expected, new CheckActivationRequired(data, installed).IsActivationRequired());
        }
    }
}
