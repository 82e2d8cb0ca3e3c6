using System;

namespace Lanlavik
{
    /// <summary>
    /// Comparaison de versions sur leurs premiers composants.
    /// </summary>
    public static class VersionHelper
    {
        /// <summary>
        /// Compare les <paramref name="fieldCount"/> premiers composants de deux versions (absents = 0) ;
        /// null est inférieur à toute version.
        /// </summary>
        public static int CompareTo(Version version1, Version version2, int fieldCount)
        {
            if (version1 == null || version2 == null)
                return version1 == null ? (version2 == null ? 0 : -1) : 1;
            int[] parts1 = { version1.Major, version1.Minor, version1.Build, version1.Revision };
            int[] parts2 = { version2.Major, version2.Minor, version2.Build, version2.Revision };
            for (int i = 0; i < Math.Min(fieldCount, 4); i++)
            {
                int compare = Math.Max(parts1[i], 0).CompareTo(Math.Max(parts2[i], 0));
                if (compare != 0)
                    return compare;
            }
            return 0;
        }
    }
}
