/*
 * Maps deployment objects in both directions between the Lanlavik.Data.Deployment data types and
 * their V1 contract counterparts. Each mapping returns null for null input, copies scalar fields
 * one by one, and casts enums to and from int. PackageUpdate conversions call the execution-info
 * and setup-description converters, and setup descriptions recurse into their sub-packages. The
 * methods come in mirrored pairs, so a field added to one direction needs the matching assignment
 * in the other. AddError is a small helper that records an error code and accumulates messages on
 * a SimpleBusinessResult.
 */
using System.Linq;

namespace Lanlavik.UpdaterService
{
    /// <summary>
    /// Class providing base setup deployment Objects converter extensions for contract objects
    /// </summary>
    // Ignore Spelling: US
    public static class DeploymentConverter
    {
        /// <summary>
        /// Each call overwrites the error code, so the last call's errorId wins. The messages all
        /// accumulate: "A" then "B" leaves ErrorMessage as "A", a newline, then "B", with ErrorId
        /// from the second call.
        /// </summary>
        internal static void AddError<T>(this Lanlavik.Data.SimpleBusinessResult<T> br, int errorId, string message)
        {
            br.ErrorId = errorId;
            br.ErrorMessage = br.ErrorMessage == null ? message : br.ErrorMessage + System.Environment.NewLine + message;
        }

        /// <summary>
        /// Generates a data object from the contract object
        /// </summary>
        /// <param name="description">Contract object</param>
        /// <returns>Data object</returns>
        public static Lanlavik.Data.Deployment.SetupDescription GetSetupDescription(this Lanlavik.Deployment.SetupDescriptionV1 description)
        {
            // Null in gives null out, which lets GetPackageUpdate pass a missing description
            // straight through without its own check.
            if (description == null)
                return null;
            // Enum fields arrive as ints and are cast straight back. A C# enum cast does not check
            // that the int names a defined member, so an unknown value passes through as an
            // undefined enum value instead of failing here.
            var result = new Lanlavik.Data.Deployment.SetupDescription
            {
                FullSetup = description.FullSetup,
                Id = description.Id,
                Information = description.Information,
                Title = description.Title,
                PackageDataType = (Lanlavik.Data.Deployment.SetupPackageType)description.PackageDataType,
                Platform = (Platform.OSPlatformEnum)description.Platform,
                UpdateType = (Lanlavik.Data.Deployment.SetupUpdateLevel)description.UpdateType,
                ValidityMaxDate = description.ValidityMaxDate,
                ValidityMinDate = description.ValidityMinDate,
                Version = description.Version,
                VersionMax = description.VersionMax,
                VersionMin = description.VersionMin,
                IsGenerated = description.IsGenerated,
            };
            // The incoming OSVersions is enumerated without a null check, unlike
            // PackagesDescriptions below, so the contract object must always provide an OS version
            // list.
            foreach (var os in description.OSVersions)
            {
                result.OSVersions.Add(os);
            }
            // On the contract side sub-packages may be null. When present, each is converted by a
            // recursive call, so the nesting depth of the result follows the input.
            if (description.PackagesDescriptions != null)
            {
                foreach (var subpackage in description.PackagesDescriptions)
                {
                    // Every sub-package's own OSVersions is read the same way, so the non-null
                    // rule above holds at each nesting level.
                    result.PackagesDescriptions.Add(subpackage.GetSetupDescription());
                }
            }
            return result;
        }

        /// <summary>
        /// Generates a contract object from the data object
        /// </summary>
        /// <param name="description">Data object</param>
        /// <returns>Contract object</returns>
        public static Lanlavik.Deployment.SetupDescriptionV1 GetExternalSetupDescription(this Lanlavik.Data.Deployment.SetupDescription description)
        {
            // Returns null for a missing data object, as GetExternalPackageUpdate relies on when
            // its PackageDescription is absent.
            if (description == null)
                return null;

            // Id.Value requires the data object to have an Id. The int casts here are the reverse
            // of the enum casts in GetSetupDescription, so both sides must agree on the underlying
            // numeric values.
            var result = new Lanlavik.Deployment.SetupDescriptionV1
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
                VersionMin = description.VersionMin,
                IsGenerated = description.IsGenerated,
            };
            // Unlike the inbound direction, neither OSVersions nor PackagesDescriptions is
            // null-checked here, so the data object must provide both lists, even if empty.
            foreach (var os in description.OSVersions)
            {
                result.OSVersions.Add(os);
            }
            foreach (var subpackage in description.PackagesDescriptions)
            {
                // Recursion mirrors GetSetupDescription, so a tree of sub-packages is rebuilt with
                // the same shape on the contract side.
                result.PackagesDescriptions.Add(subpackage.GetExternalSetupDescription());
            }
            return result;
        }

        /// <summary>
        /// Generates a data object from the contract object
        /// </summary>
        /// <param name="infos">Contract object</param>
        /// <returns>Data object</returns>
        public static Lanlavik.Data.Deployment.DeploymentProviderInfos GetDeploymentProviderInfos(this Lanlavik.Deployment.DeploymentProviderInfosV1 infos)
        {
            // Only the top-level object is null-checked. ApplicationInfos, SetupInfos and
            // SetupInfos.OSMachine are all dereferenced directly and must be present.
            if (infos == null)
                return null;
            // ApplicationName goes both to the constructor and to the initializer, while the
            // reverse method passes it only through the constructor. A change to one of these must
            // keep the name consistent in both places.
            Lanlavik.Data.Deployment.DeploymentProviderInfos result = new Lanlavik.Data.Deployment.DeploymentProviderInfos
            {
                ApplicationInfos = new Lanlavik.Data.ApplicationDescription(infos.ApplicationInfos.ApplicationName, infos.ApplicationInfos.ApplicationPath)
                {
                    ApplicationName = infos.ApplicationInfos.ApplicationName,
                    Version = infos.ApplicationInfos.Version,
                    SetupApplicationName = infos.ApplicationInfos.SetupApplicationName,
                    CurrentBaseVersion = infos.ApplicationInfos.CurrentBaseVersion,
                    SetupCulture = infos.ApplicationInfos.SetupCulture,
                    IsHosted = infos.ApplicationInfos.IsHosted
                }
            };
            // SetupInfos is built through a positional constructor. The argument order must match
            // that constructor's parameter order, with the three layers, the client and service
            // revisions, the two compatibility-breaking revisions, the server revisions, ModeleId,
            // the OS information, LocalConnectionTest and IsUsingRemoteServices. Swapping two
            // arguments of the same type would still compile.
            result.SetupInfos = new Lanlavik.Data.Deployment.SetupInfos(
                        infos.SetupInfos.ClientLayer, infos.SetupInfos.ServiceLayer,
                        infos.SetupInfos.DatabaseLayer, infos.SetupInfos.ClientLayerRevision, infos.SetupInfos.ServiceLayerRevision,
                        infos.SetupInfos.ClientLastCompatibilityBreakingServicesRevision, infos.SetupInfos.ServiceLastCompatibilityBreakingServicesRevision,
                        infos.SetupInfos.ServerServicesRevision, infos.SetupInfos.ServerLastCompatibilityBreakingServicesRevision,
                        infos.SetupInfos.ModeleId,
                        new Lanlavik.Data.Deployment.OSInformation
                        {
                            NumVersion = infos.SetupInfos.OSMachine.NumVersion,
                            Platform = (Platform.OSPlatformEnum)infos.SetupInfos.OSMachine.Platform,
                            ServicePack = infos.SetupInfos.OSMachine.ServicePack,
                            IsServerOS = infos.SetupInfos.OSMachine.IsServerOS
                        }, infos.SetupInfos.LocalConnectionTest,
                        infos.SetupInfos.IsUsingRemoteServices
                    );
            return result;
        }

        /// <summary>
        /// Generates a contract object from the data object
        /// </summary>
        /// <param name="infos">Data object</param>
        /// <returns>Contract object</returns>
        public static Lanlavik.Deployment.DeploymentProviderInfosV1 GetExternalDeploymentProviderInfos(this Lanlavik.Data.Deployment.DeploymentProviderInfos infos)
        {
            // As in the inbound version, only infos itself is null-checked. ApplicationInfos,
            // SetupInfos and OSMachine must be non-null.
            if (infos == null)
                return null;
            Lanlavik.Deployment.DeploymentProviderInfosV1 result = new Lanlavik.Deployment.DeploymentProviderInfosV1
            {
                ApplicationInfos = new Lanlavik.Deployment.ApplicationDescriptionV1(infos.ApplicationInfos.ApplicationName, infos.ApplicationInfos.ApplicationPath)
                {
                    Version = infos.ApplicationInfos.Version,
                    SetupApplicationName = infos.ApplicationInfos.SetupApplicationName,
                    CurrentBaseVersion = infos.ApplicationInfos.CurrentBaseVersion,
                    SetupCulture = infos.ApplicationInfos.SetupCulture,
                    IsHosted = infos.ApplicationInfos.IsHosted
                }
            };
            // This call has the same positional argument list as the data-side constructor in
            // GetDeploymentProviderInfos, and both must follow the parameter order of their own
            // constructor.
            result.SetupInfos = new Lanlavik.Deployment.SetupInfosV1(
                        infos.SetupInfos.ClientLayer, infos.SetupInfos.ServiceLayer,
                        infos.SetupInfos.DatabaseLayer, infos.SetupInfos.ClientLayerRevision, infos.SetupInfos.ServiceLayerRevision,
                        infos.SetupInfos.ClientLastCompatibilityBreakingServicesRevision, infos.SetupInfos.ServiceLastCompatibilityBreakingServicesRevision,
                        infos.SetupInfos.ServerServicesRevision, infos.SetupInfos.ServerLastCompatibilityBreakingServicesRevision,
                        infos.SetupInfos.ModeleId,
                        new Lanlavik.Deployment.OSInformationV1
                        {
                            NumVersion = infos.SetupInfos.OSMachine.NumVersion,
                            Platform = (int)infos.SetupInfos.OSMachine.Platform,
                            ServicePack = infos.SetupInfos.OSMachine.ServicePack,
                            IsServerOS = infos.SetupInfos.OSMachine.IsServerOS
                        },
                        infos.SetupInfos.LocalConnectionTest,
                        infos.SetupInfos.IsUsingRemoteServices
                    );
            return result;
        }

        /// <summary>
        /// Generates a contract object from the data object
        /// </summary>
        /// <param name="executionInfos">Data object</param>
        /// <returns>Contract object</returns>
        public static Lanlavik.Data.Deployment.PackageExecutionInfosV1 GetExternalPackageExecutionInfos(this Lanlavik.Data.Deployment.PackageExecutionInfos executionInfos)
        {
            if (executionInfos == null)
                return null;
            // A flat copy of three fields with no nested conversion; the same three assignments
            // appear in GetPackageExecutionInfos.
            return new Lanlavik.Data.Deployment.PackageExecutionInfosV1
            {
                ApplicationDescription = executionInfos.ApplicationDescription,
                CommandLine = executionInfos.CommandLine,
                Version = executionInfos.Version,
            };
        }

        /// <summary>
        /// Generates a data object from the contract object
        /// </summary>
        /// <param name="executionInfos">Contract object</param>
        /// <returns>Data object</returns>
        public static Lanlavik.Data.Deployment.PackageExecutionInfos GetPackageExecutionInfos(this Lanlavik.Data.Deployment.PackageExecutionInfosV1 executionInfos)
        {
            if (executionInfos == null)
                return null;
            // Mirror of GetExternalPackageExecutionInfos. A field added to one of these two must
            // be added to the other.
            return new Lanlavik.Data.Deployment.PackageExecutionInfos
            {
                ApplicationDescription = executionInfos.ApplicationDescription,
                CommandLine = executionInfos.CommandLine,
                Version = executionInfos.Version,
            };
        }

        /// <summary>
        /// Generates a contract object from the data object
        /// </summary>
        /// <param name="packageUpdate">Data object</param>
        /// <returns>Contract object</returns>
        public static Lanlavik.Deployment.PackageUpdateV1 GetExternalPackageUpdate(this Lanlavik.Data.Deployment.PackageUpdate packageUpdate)
        {
            // Null in gives null out, so a missing update simply produces no contract update.
            if (packageUpdate == null)
                return null;
            // Nested parts go through their own converters, which return null for null, so a
            // missing ExecutionInfos or PackageDescription yields null there rather than throwing.
            // Properties is always a new dictionary, holding the source entries or empty when the
            // source is null. Callers therefore never see null, and adding entries to the result
            // does not alter the source's dictionary.
            return new Lanlavik.Deployment.PackageUpdateV1
            {
                ExecutionInfos = packageUpdate.ExecutionInfos.GetExternalPackageExecutionInfos(),
                PackageDescription = packageUpdate.PackageDescription.GetExternalSetupDescription(),
                IsValid = packageUpdate.IsValid,
                Properties = packageUpdate.Properties != null ? new System.Collections.Generic.Dictionary<string, string>(packageUpdate.Properties) : new System.Collections.Generic.Dictionary<string, string>()
            };
        }

        /// <summary>
        /// Generates a data object from the contract object
        /// </summary>
        /// <param name="packageUpdate">Contract object</param>
        /// <returns>Data object</returns>
        public static Lanlavik.Data.Deployment.PackageUpdate GetPackageUpdate(this Lanlavik.Deployment.PackageUpdateV1 packageUpdate)
        {
            if (packageUpdate == null)
                return null;
            // Mirror of GetExternalPackageUpdate, with the same null handling for nested parts and
            // the same always-new Properties dictionary.
            return new Lanlavik.Data.Deployment.PackageUpdate
            {
                ExecutionInfos = packageUpdate.ExecutionInfos.GetPackageExecutionInfos(),
                PackageDescription = packageUpdate.PackageDescription.GetSetupDescription(),
                IsValid = packageUpdate.IsValid,
                Properties = packageUpdate.Properties != null ? new System.Collections.Generic.Dictionary<string, string>(packageUpdate.Properties) : new System.Collections.Generic.Dictionary<string, string>()
            };
        }
    }
}
