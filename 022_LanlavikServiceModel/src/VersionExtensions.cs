using System;

namespace Lanlavik
{
    /// <summary>
    /// Extensions de Version.
    /// </summary>
    public static class VersionExtensions
    {
        /// <summary>
        /// Egalité de versions où une partie absente vaut 0 : "3.2" est égale à "3.2.0.0".
        /// </summary>
        public static bool IsEquals(this Version version, Version other)
        {
            if (version == null || other == null)
            {
                return version == other;
            }

            return version.Major == other.Major
                && version.Minor == other.Minor
                && Math.Max(version.Build, 0) == Math.Max(other.Build, 0)
                && Math.Max(version.Revision, 0) == Math.Max(other.Revision, 0);
        }
    }
}
