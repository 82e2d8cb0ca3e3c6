using System;
using Lanlavik.Progiciel.Deployment.Patch;

namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// A patch update: the package and its location, with the revisions it brings to the client and services layers.
    /// </summary>
    public class InternalPatchDescription : InternalPackageUpdateInfos
    {
        /// <summary>
        /// Identifier of the patch package.
        /// </summary>
        public Guid? Id
        {
            get { return PackageUpdateInformations.PackageDescription.Id; }
        }

        /// <summary>
        /// Revisions of the client layer.
        /// </summary>
        public LayerPatchDescription ClientDescription { get; set; }

        /// <summary>
        /// Revisions of the services layer.
        /// </summary>
        public LayerPatchDescription ServiceDescription { get; set; }
    }
}
