using System;
using Microsoft.Win32;

namespace Lanlavik.Platform
{
    /// <summary>
    /// Tells which operating system the process runs on.
    /// </summary>
    public static class OSHelper
    {
        /// <summary>
        /// True when the machine is a terminal (Remote Desktop Session Host) server: its terminal server runs in
        /// application mode (TSAppCompat = 1).
        /// </summary>
        public static bool IsTerminalServerInstalled
        {
            get
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Control\Terminal Server"))
                {
                    object value = key != null ? key.GetValue("TSAppCompat") : null;
                    return value is int && (int)value == 1;
                }
            }
        }

        /// <summary>
        /// The operating system's version text, e.g. "Microsoft Windows NT 6.1.7601 Service Pack 1".
        /// </summary>
        public static string OSVersion
        {
            get { return Environment.OSVersion.ToString(); }
        }

        /// <summary>
        /// The Windows version, told apart between workstation and server from the registry's installation type.
        /// </summary>
        public static OSEnum OS
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                if (os.Platform != PlatformID.Win32NT)
                {
                    return OSEnum.Unknown;
                }
                Version version = os.Version;
                bool isServer = IsServer();
                if (version.Major == 5 && version.Minor >= 1)
                {
                    return OSEnum.Xp;
                }
                if (version.Major == 6 && version.Minor == 0)
                {
                    return isServer ? OSEnum.Server2008 : OSEnum.Vista;
                }
                if (version.Major == 6 && version.Minor == 1)
                {
                    return isServer ? OSEnum.Server2008R2 : OSEnum.Seven;
                }
                return OSEnum.Unknown;
            }
        }

        private static bool IsServer()
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
            {
                object installationType = key == null ? null : key.GetValue("InstallationType");
                return installationType != null && installationType.ToString().StartsWith("Server", StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
