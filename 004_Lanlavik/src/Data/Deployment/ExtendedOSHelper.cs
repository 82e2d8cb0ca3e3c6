using System;
using Lanlavik.Platform;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// The operating system of the machine, as the deployment and message services read it.
    /// </summary>
    public static class ExtendedOSHelper
    {
        /// <summary>
        /// The operating system the process runs on: its version number, service pack and whether it is a server one.
        /// </summary>
        public static OSInformation CurrentOSInfo
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                OSEnum knownOS = OSHelper.OS;
                return new OSInformation
                {
                    NumVersion = os.Version.ToString(),
                    Platform = OSPlatformEnum.None,
                    ServicePack = os.ServicePack,
                    IsServerOS = knownOS == OSEnum.Server2008 || knownOS == OSEnum.Server2008R2
                };
            }
        }

        /// <summary>
        /// The version number of a system as text that <see cref="Version"/> reads ("0.0" when it has none).
        /// </summary>
        /// <param name="osInfo">The system.</param>
        public static string GetCustomNumberVersion(OSInformation osInfo)
        {
            Version version;
            if (osInfo == null || !Version.TryParse(osInfo.NumVersion, out version))
            {
                return new Version(0, 0).ToString();
            }
            return version.ToString();
        }
    }
}
