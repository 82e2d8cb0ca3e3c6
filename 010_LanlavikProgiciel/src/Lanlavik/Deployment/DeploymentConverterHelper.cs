/*
 * Converts deployment data between the versioned contract types (SetupDescriptionV1,
 * DeploymentProviderInfosV1) and the internal data types, and folds simple business results into
 * richer ones. GetSetupDescriptionInfo is the entry point for incoming setups: it resolves a file
 * location from the contract's "protocol:address" string through GetSetupFileLocation and
 * GetFileLocationFromString. It then builds the description either through
 * GetInternalSetupDescription or, for a coherence list whose Id equals Guid.Empty, by recursing
 * over each package. GetInternalSetupDescription and GetSetupDescription mirror each other,
 * casting enums to and from their integer contract values and walking nested package lists
 * recursively. All members are static extension methods with no shared state.
 */
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using Lanlavik.Platform;
using Lanlavik.Progiciel.Deployment;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Helper for the conversion of object amongs client and services layers.
    /// </summary>
    static internal class DeploymentConverterHelper
    {
        #region Business results

        /// <summary>
        /// Merge the simple business result into another business results.
        /// </summary>
        /// <typeparam name="T">The data type.</typeparam>
        /// <typeparam name="TT">Thee simple br type.</typeparam>
        /// <param name="br">Target business result.</param>
        /// <param name="simpleBr">Simple business result.</param>
        internal static void MergeSimpleBusinessResult<T, TT>(this BusinessResult<T> br, SimpleBusinessResult<TT> simpleBr)
        {
            // The target must exist because errors may be added to it; the simple result itself is
            // read directly.
            Lanlavik.Requires.NotNull(br, "br");

            // A successful simple result adds nothing, so br keeps whatever errors it already had;
            // a failure contributes exactly one error built from its id and message.
            if (!simpleBr.IsSuccess)
            {
                br.AddError(simpleBr.ErrorId, simpleBr.ErrorMessage);
            }
        }

        /// <summary>
        /// Merge the simple business result into another business results.
        /// </summary>
        /// <param name="br"> Target business result.</param>
        /// <param name="simpleBr">Simple business result.</param>
        internal static void MergeSimpleBusinessResult(this BusinessResult br, SimpleBusinessResult simpleBr)
        {
            Lanlavik.Requires.NotNull(br, "br");

            // Same merge rule as the generic overload: only a failed simple result adds its single
            // error id and message to br.
            if (!simpleBr.IsSuccess)
            {
                br.AddError(simpleBr.ErrorId, simpleBr.ErrorMessage);
            }
        }

        #endregion

        /// <summary>
        /// Get the setup information from the information contract
        /// </summary>
        /// <param name="setupDescription">Setup description.</param>
        /// <returns>Ref<see cref="Lanlavik.Progiciel.Deployment.SetupDescriptionInfo"/>Return the SetupDescriptionInfo from setup description.</returns>
        internal static SetupDescriptionInfo GetSetupDescriptionInfo(this SetupDescriptionV1 setupDescription)
        {
            // The file location is resolved first so it is present in the plain case, where only
            // an Id that differs from Guid.Empty fills Description.
            SetupDescriptionInfo result = new SetupDescriptionInfo
            {
                FileLocationInfo = GetSetupFileLocation(setupDescription)
            };
            // Three outcomes follow. With a non-empty Id, the full description is converted. With
            // an empty Id, a CoherenceList package type and at least one package, a root entry is
            // built instead. Otherwise the result carries only FileLocationInfo and leaves
            // Description unset.
            if (!GuidHelper.IsEqual(setupDescription.Id, Guid.Empty))
            {
                result.Description = GetInternalSetupDescription(setupDescription);
            }
            else if (setupDescription.PackageDataType == (int)SetupPackageType.CoherenceList && setupDescription.PackagesDescriptions.Any())
            {
                // Step 1 : Create the setup description information for the root update.
                result = new SetupDescriptionInfo
                {
                    Description = new SetupDescription()
                    {
                        Id = setupDescription.Id,
                        FullSetup = false,
                        OSVersions = new Collection<string>(),
                        Platform = OSPlatformEnum.None,
                        PackageDataType = SetupPackageType.CoherenceList,
                        Version = setupDescription.Version
                    },
                    FileLocationInfo = new SetupFileLocation()
                    {
                        Address = string.Empty,
                        Protocol = FileTransferProtocol.File
                    }
                };
                // Step 2 : Fill the setup description information of each package with information from the contract.
                foreach (SetupDescriptionV1 internalPackageDescription in setupDescription.PackagesDescriptions)
                {
                    // Each package goes back through this method, so a package with its own
                    // non-empty Id is converted fully, and a nested coherence list with an empty
                    // Id is expanded again.
                    result.PackagesDescriptions.Add(GetSetupDescriptionInfo(internalPackageDescription));
                }
            }
            // In the coherence-list case this is the replacement object, so the location resolved
            // at the start is dropped in favour of the File protocol with an empty address.
            return result;
        }

        /// <summary>
        /// Get the setup file location.
        /// </summary>
        /// <param name="setupDescription">Setup description.</param>
        /// <returns>Ref<see cref="Lanlavik.Progiciel.Deployment.SetupFileLocation"/>Return the setup file location.</returns>
        internal static SetupFileLocation GetSetupFileLocation(this SetupDescriptionV1 setupDescription)
        {
            SetupFileLocation result = null;
            // The contract holds the location as a single string, which is parsed rather than read
            // field by field.
            string fileLocationInfo = setupDescription.FileLocationServiceDeployment;
            result = GetFileLocationFromString(fileLocationInfo);
            return result;
        }

        /// <summary>
        /// Splits a "protocol:address" string at its first colon and returns null when the string
        /// is null.
        /// </summary>
        internal static SetupFileLocation GetFileLocationFromString(this string fileLocationInfo)
        {
            if (fileLocationInfo != null)
            {
                // Only the first colon separates the parts. For "file:C:\setups" the separator is
                // 4, so the protocol is "file" and the address is "C:\setups", keeping the drive
                // colon.
                int separator = fileLocationInfo.IndexOf(':');
                string stringProtocol = fileLocationInfo.Substring(0, separator);
                // The protocol name is matched against FileTransferProtocol without regard to
                // case, so "FILE" and "file" give the same value; Enum.Parse throws
                // ArgumentException for a name it does not recognise.
                FileTransferProtocol protocol = (FileTransferProtocol)Enum.Parse(typeof(FileTransferProtocol), stringProtocol, true);
                string address = fileLocationInfo.Substring(separator + 1);
                return new SetupFileLocation()
                {
                    Address = address,
                    Protocol = protocol
                };
            }
            // A null input gives a null location rather than an exception, and callers store this
            // null in FileLocationInfo.
            return null;
        }

        /// <summary>
        /// Convert the SetupDescriptionV1 into Data.Deployment.SetupDescription
        /// </summary>
        /// <param name="description">Lanlavik.Data.Deployment.SetupDescription.</param>
        /// <returns>Ref<see cref="Lanlavik.Data.Deployment.SetupDescription"/>Return the converted Lanlavik.Data.Deployment.SetupDescription.</returns>
        internal static SetupDescription GetInternalSetupDescription(this SetupDescriptionV1 description)
        {
            // A null input gives null, which lets the recursive package loop below pass null
            // entries through.
            if (description == null)
            {
                return null;
            }

            // The integer contract fields are cast straight to their enums. A number with no named
            // member produces an unnamed enum value instead of an error.
            SetupDescription result = new SetupDescription
            {
                FullSetup = description.FullSetup,
                Id = description.Id,
                Information = description.Information,
                Title = description.Title,
                PackageDataType = (SetupPackageType)description.PackageDataType,
                Platform = (OSPlatformEnum)description.Platform,
                UpdateType = (SetupUpdateLevel)description.UpdateType,
                ValidityMaxDate = description.ValidityMaxDate,
                ValidityMinDate = description.ValidityMinDate,
                Version = description.Version,
                VersionMax = description.VersionMax,
                VersionMin = description.VersionMin,
            };

            // OS versions are copied one by one into the collection the new description exposes,
            // so the two objects do not share a list.
            foreach (string internalOSVersion in description.OSVersions)
            {
                result.OSVersions.Add(internalOSVersion);
            }

            // Nested packages are converted recursively to any depth, keeping their order.
            foreach (SetupDescriptionV1 internalSubDescription in description.PackagesDescriptions)
            {
                result.PackagesDescriptions.Add(GetInternalSetupDescription(internalSubDescription));
            }

            return result;
        }

        /// <summary>
        /// Convert the Data.Deployment.SetupDescription.
        /// </summary>
        /// <param name="description">Ref<see cref="Lanlavik.Data.Deployment.SetupDescription"/> description.</param>
        internal static SetupDescriptionV1 GetSetupDescription(this SetupDescription description)
        {
            // Mirror of GetInternalSetupDescription: null in gives null out, so null packages stay
            // null in the converted list.
            if (description == null)
            {
                return null;
            }

            // Enums go back to their integer contract values. Id is read through Value, so the
            // description's Id must hold a value.
            SetupDescriptionV1 result = new SetupDescriptionV1
            {
                FullSetup = description.FullSetup,
                Id = description.Id.Value,
                Information = description.Information,
                Title = description.Title,
                PackageDataType = (int)description.PackageDataType,
                Platform = (int)description.Platform,
                UpdateType = (int)description.UpdateType,
                ValidityMaxDate = description.ValidityMaxDate,
                ValidityMinDate = description.ValidityMinDate,
                Version = description.Version,
                VersionMax = description.VersionMax,
                VersionMin = description.VersionMin
            };

            foreach (string internalOSVersion in description.OSVersions)
            {
                result.OSVersions.Add(internalOSVersion);
            }

            // The package list is skipped when absent, leaving the contract's package list as the
            // new object provides it.
            if (description.PackagesDescriptions != null)
            {
                foreach (SetupDescription internalSubDescription in description.PackagesDescriptions)
                {
                    // Each sub-package is converted recursively with the same rules, including
                    // null for null.
                    result.PackagesDescriptions.Add(GetSetupDescription(internalSubDescription));
                }
            }

            return result;
        }

        /// <summary>
        /// Converts the internal deployment provider informations to an external informations object.
        /// </summary>
        /// <param name="infos">Internal deployment provider informations.</param>
        /// <returns>External deployment provider informations.</returns>
        internal static DeploymentProviderInfosV1 GetExternalDeploymentProviderInfos(this DeploymentProviderInfos infos)
        {
            // A null input gives null. When infos is set, ApplicationInfos, SetupInfos and
            // SetupInfos.OSMachine are all dereferenced below.
            if (infos == null)
            {
                return null;
            }

            // The application name and path go through the ApplicationDescriptionV1 constructor,
            // and the remaining application fields are set afterwards through the initializer.
            DeploymentProviderInfosV1 externalInfos = new DeploymentProviderInfosV1
            {
                ApplicationInfos = new ApplicationDescriptionV1(infos.ApplicationInfos.ApplicationName, infos.ApplicationInfos.ApplicationPath)
                {
                    Version = infos.ApplicationInfos.Version,
                    SetupApplicationName = infos.ApplicationInfos.SetupApplicationName,
                    CurrentBaseVersion = infos.ApplicationInfos.CurrentBaseVersion,
                    SetupCulture = infos.ApplicationInfos.SetupCulture,
                    IsHosted = infos.ApplicationInfos.IsHosted
                }
            };

            // SetupInfosV1 takes its values by position, so the argument order must match its
            // constructor's parameter order exactly. Swapping two revision arguments of the same
            // type would still compile but store them in the wrong fields.
            externalInfos.SetupInfos = new SetupInfosV1(
                infos.SetupInfos.ClientLayer,
                infos.SetupInfos.ServiceLayer,
                infos.SetupInfos.DatabaseLayer,
                infos.SetupInfos.ClientLayerRevision,
                infos.SetupInfos.ServiceLayerRevision,
                infos.SetupInfos.ClientLastCompatibilityBreakingServicesRevision,
                infos.SetupInfos.ServiceLastCompatibilityBreakingServicesRevision,
                infos.SetupInfos.ServerServicesRevision,
                infos.SetupInfos.ServerLastCompatibilityBreakingServicesRevision,
                infos.SetupInfos.ModeleId,
                new OSInformationV1
                {
                    NumVersion = infos.SetupInfos.OSMachine.NumVersion,
                    Platform = (int)infos.SetupInfos.OSMachine.Platform,
                    ServicePack = infos.SetupInfos.OSMachine.ServicePack,
                    IsServerOS = infos.SetupInfos.OSMachine.IsServerOS
                },
                infos.SetupInfos.LocalConnectionTest,
                infos.SetupInfos.IsUsingRemoteServices);
            // The returned object holds newly built application, setup and OS information objects
            // created from the internal values.
            return externalInfos;
        }

    }
}
