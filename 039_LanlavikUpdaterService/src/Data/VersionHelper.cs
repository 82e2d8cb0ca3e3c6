using System;

namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// This class provide some helper methods to manipulate extended <see cref="Version"/> in setup tools
    /// </summary>
    public static class VersionHelper
    {
        /// <summary>
        /// Revision discrimantor is handled in some databases where Version.revision is only on 5 last bits, so we decided to keep the responsibility to the upper layer to manage it.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static Version WithoutRevision(this Version version)
        {
            // Throws for a null version rather than returning null.
            Requires.NotNull(version, nameof(version));
            return new Version(version.Major, version.Minor, version.Build);
        }


    }
}
