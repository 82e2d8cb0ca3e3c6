/*
 * Flattens an InternalPackageUpdateInfos into the SetupDescriptionV1 contract, adding its file
 * location to the result. The package description's fields are copied with enums cast to int, and
 * its OS versions are copied as well. Each sub-package description is converted recursively. The
 * location is then appended as one "Protocol:Address" string. It returns null when the wrapper or
 * its package update is absent.
 */
using Lanlavik.Deployment;
using System;

namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// Helpers methods for converting  objects <see cref="InternalPackageUpdateInfos"/>
    /// </summary>
    public static class InternalPackageUpdateInfosHelper
    {
        /// <summary>
        /// Convert internal setup description to DataContract package data.
        /// </summary>
        /// <param name="packageInfos"></param>
        /// <returns></returns>
        public static SetupDescriptionV1 GetExternalSetupDescription(this InternalPackageUpdateInfos packageInfos)
        {
            // Either missing level gives null rather than an exception; the PackageDescription
            // below is read without its own check, so a present PackageUpdateInformations must
            // carry one.
            if (packageInfos == null || packageInfos.PackageUpdateInformations == null)
                return null;
            var setupDescription = packageInfos.PackageUpdateInformations.PackageDescription;
            // Id is read through .Value, so the description must carry an Id, and the enum fields
            // travel as their integer values, which GetSetupDescription casts back.
            SetupDescriptionV1 result = new SetupDescriptionV1
            {
                FullSetup = setupDescription.FullSetup,
                Id = setupDescription.Id.Value,
                Information = setupDescription.Information,
                Title = setupDescription.Title,
                PackageDataType = (int)setupDescription.PackageDataType,
                Platform = (int)setupDescription.Platform,
                UpdateType = (int)setupDescription.UpdateType,
                ValidityMaxDate = setupDescription.ValidityMaxDate,
                ValidityMinDate = setupDescription.ValidityMinDate,
                Version = setupDescription.Version,
                VersionMax = setupDescription.VersionMax,
                VersionMin = setupDescription.VersionMin,
                IsGenerated = setupDescription.IsGenerated,
            };
            foreach (var os in setupDescription.OSVersions)
            {
                result.OSVersions.Add(os);
            }
            foreach (var subpackage in setupDescription.PackagesDescriptions)
            {
                // Sub-packages are described by bare descriptions rather than by
                // InternalPackageUpdateInfos, so the nested entries receive no file location; only
                // the top-level result gets one.
                result.PackagesDescriptions.Add(subpackage.GetExternalSetupDescription());
            }

            // add package location
            if (packageInfos.FileLocation != null)
            {
                // The prefix is the enum member name from ToString. For example, Protocol Stream
                // with Address abc gives "Stream:abc", so renaming a FileTransferProtocol member
                // changes this string.
                result.FileLocationServiceDeployment = packageInfos.FileLocation.Protocol.ToString()
                    + ":" + packageInfos.FileLocation.Address.ToString();
            }
            return result;
        }
    }
}
