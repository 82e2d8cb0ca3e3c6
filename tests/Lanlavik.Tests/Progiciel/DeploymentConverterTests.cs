/*
 * Checks how deployment descriptions move between the contract types exchanged with the update
 * server and the types the client and server work with. The client tests pass a SetupDescriptionV1
 * tree to DeploymentConverterHelper.GetSetupDescriptionInfo and check three things: how the
 * location string splits into protocol and address, where nested packages end up, and how failed
 * answers are merged into a BusinessResult. The server tests send provider infos and package
 * updates through GetExternal… and straight back, then compare field by field. Package builds the
 * patch descriptions that the client tests nest.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Deployment;
using Lanlavik.Progiciel.Deployment;
using Xunit;
using ServerConverter = Lanlavik.Progiciel.Deployment.DeploymentConverter;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// An update description as the update server sends it, read by the client, and the server's conversions of the
    /// deployment contracts.
    /// </summary>
    public class DeploymentConverterTests
    {
        /// <summary>
        /// Builds a patch description with a fresh Id, the given version and location string, and
        /// one OS version, so every converted field has a non-default value to compare.
        /// </summary>
        private static SetupDescriptionV1 Package(string version, string location)
        {
            var package = new SetupDescriptionV1 { Id = Guid.NewGuid(), Version = version, PackageDataType = (int)SetupPackageType.Patch, FileLocationServiceDeployment = location };
            package.OSVersions.Add("6.1");
            return package;
        }

        [Fact]
        public void ClientReadsTheUpdateAndWhereToFetchIt()
        {
            // The top-level package carries a Redirect location whose address itself contains a
            // drive colon.
            SetupDescriptionV1 update = Package("5.2", "Redirect:C:\\Updates\\a.zip");
            // Switched to a standard package, so its child stays nested under
            // Description.PackagesDescriptions and the flat PackagesDescriptions list stays empty,
            // as the last assertion requires.
            update.PackageDataType = (int)SetupPackageType.StandardPackage;
            // The child has no location string; the conversion of a standard package accepts that
            // for a nested package.
            update.PackagesDescriptions.Add(Package("5.2.1", null));

            SetupDescriptionInfo info = DeploymentConverterHelper.GetSetupDescriptionInfo(update);

            Assert.Equal(FileTransferProtocol.Redirect, info.FileLocationInfo.Protocol);
            // The string is split at its first colon only: "Redirect" gives the protocol and the
            // remainder, drive colon included, is kept whole as the address.
            Assert.Equal("C:\\Updates\\a.zip", info.FileLocationInfo.Address);
            Assert.Equal(update.Id, info.Description.Id);
            Assert.Equal("5.2.1", Assert.Single(info.Description.PackagesDescriptions).Version);
            Assert.Equal(new[] { "6.1" }, info.Description.OSVersions);
            // A standard package is not expanded: no per-package SetupDescriptionInfo entries are
            // produced.
            Assert.Empty(info.PackagesDescriptions);
        }

        [Fact]
        public void CoherenceListWithoutIdIsExpandedPackageByPackage()
        {
            // A coherence list with an empty Id and no location of its own comes out with the File
            // protocol and an empty address, and each child becomes its own SetupDescriptionInfo.
            var list = new SetupDescriptionV1 { Id = Guid.Empty, Version = "5.2", PackageDataType = (int)SetupPackageType.CoherenceList };
            list.PackagesDescriptions.Add(Package("5.2.1", "File:p1.zip"));
            // A lowercase protocol name is accepted: "stream" must map to
            // FileTransferProtocol.Stream.
            list.PackagesDescriptions.Add(Package("5.2.2", "stream:p2"));

            SetupDescriptionInfo info = DeploymentConverterHelper.GetSetupDescriptionInfo(list);

            Assert.Equal(SetupPackageType.CoherenceList, info.Description.PackageDataType);
            Assert.Equal(FileTransferProtocol.File, info.FileLocationInfo.Protocol);
            Assert.Equal(string.Empty, info.FileLocationInfo.Address);
            // The list is not a patch carrier even though both children are patch packages.
            Assert.False(info.IsPatchCarrier);
            // Children keep their order, and each gets its own parsed location; "File:p1.zip"
            // gives the address p1.zip.
            Assert.Collection(info.PackagesDescriptions,
                p => { Assert.Equal("5.2.1", p.Description.Version); Assert.Equal("p1.zip", p.FileLocationInfo.Address); },
                p => { Assert.Equal("5.2.2", p.Description.Version); Assert.Equal(FileTransferProtocol.Stream, p.FileLocationInfo.Protocol); });
        }

        [Theory]
        [InlineData("Gopher:host/a.zip")]
        [InlineData("no-protocol")]
        public void UnreadableLocationIsRefused(string location)
        {
            // Both an unknown protocol name and a string without any colon must throw
            // ArgumentException or a type derived from it, which ThrowsAny accepts.
            Assert.ThrowsAny<ArgumentException>(() => DeploymentConverterHelper.GetFileLocationFromString(location));
        }

        [Fact]
        public void FailedAnswerOfTheServerBecomesAnErrorOfTheClient()
        {
            var br = new BusinessResult<SetupDescriptionInfo>();

            // The first answer carries error 12 with a message; the second is an empty, successful
            // answer merged after it.
            DeploymentConverterHelper.MergeSimpleBusinessResult(br, new SimpleBusinessResult<SetupDescriptionV1> { ErrorId = 12, ErrorMessage = "no update server" });
            DeploymentConverterHelper.MergeSimpleBusinessResult(br, new SimpleBusinessResult<SetupDescriptionV1>());

            // The later success does not clear the earlier failure and adds no error of its own,
            // so the result stays failed with exactly one error.
            Assert.False(br.IsSuccess);
            // The server's ErrorId is carried over as the client error's ErrorKind.
            Assert.Equal(12, Assert.Single(br.AllErrors()).ErrorKind);
        }

        [Fact]
        public void ServerKeepsEveryLayerRevisionInItsPlace()
        {
            var os = new OSInformation { NumVersion = "6.1", ServicePack = "SP1", IsServerOS = true };
            // Each layer flag and revision gets a distinct value, 1 to 6 for the revisions, so two
            // fields swapped during the round trip would fail the comparison.
            var infos = new DeploymentProviderInfos
            {
                ApplicationInfos = new ApplicationDescription { ApplicationName = "Porc", Version = "5.2", IsHosted = true },
                SetupInfos = new SetupInfos(true, false, true, 1, 2, 3, 4, 5, 6, Guid.NewGuid(), os, "c:\\t", true)
            };

            // Converted to the external contract and straight back; the result is compared with
            // the input.
            DeploymentProviderInfos back = ServerConverter.GetDeploymentProviderInfos(ServerConverter.GetExternalDeploymentProviderInfos(infos));

            SetupInfos s = back.SetupInfos;
            // The expected array repeats the SetupInfos constructor arguments in their order,
            // leaving out the OSInformation, which is checked through its service pack below.
            Assert.Equal(new object[] { true, false, true, 1, 2, 3, 4, 5, 6, infos.SetupInfos.ModeleId, "c:\\t", true },
                new object[] { s.ClientLayer, s.ServiceLayer, s.DatabaseLayer, s.ClientLayerRevision, s.ServiceLayerRevision, s.ClientLastCompatibilityBreakingServicesRevision,
                    s.ServiceLastCompatibilityBreakingServicesRevision, s.ServerServicesRevision, s.ServerLastCompatibilityBreakingServicesRevision, s.ModeleId, s.LocalConnectionTest, s.IsUsingRemoteServices });
            Assert.Equal("SP1", s.OSMachine.ServicePack);
            Assert.True(back.ApplicationInfos.IsHosted);
            Assert.Equal("Porc", back.ApplicationInfos.ApplicationName);
        }

        [Fact]
        public void ServerRoundTripKeepsThePackageTree()
        {
            // The update level, validity flag and one property are all set so that each survives
            // the round trip visibly.
            var update = new PackageUpdate { PackageDescription = new SetupDescription { Id = Guid.NewGuid(), Version = "5.2", UpdateType = SetupUpdateLevel.Urgent }, IsValid = true, Properties = new System.Collections.Generic.Dictionary<string, string> { { "k", "v" } } };
            update.PackageDescription.PackagesDescriptions.Add(new SetupDescription { Id = Guid.NewGuid(), Version = "5.2.1" });

            // Converted to the external contract and back, as in the previous test.
            PackageUpdate back = ServerConverter.GetPackageUpdate(ServerConverter.GetExternalPackageUpdate(update));

            Assert.Equal(update.PackageDescription.Id, back.PackageDescription.Id);
            Assert.Equal(SetupUpdateLevel.Urgent, back.PackageDescription.UpdateType);
            Assert.Equal("5.2.1", Assert.Single(back.PackageDescription.PackagesDescriptions).Version);
            Assert.Equal("v", back.Properties["k"]);
            // ExecutionInfos was never set, and the round trip must leave it null.
            Assert.Null(back.ExecutionInfos);
        }
    }
}
