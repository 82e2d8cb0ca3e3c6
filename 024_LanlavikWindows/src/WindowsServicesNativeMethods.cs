using Microsoft.Win32;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Settings of the Windows services that the service controller does not give.
    /// </summary>
    public static class WindowsServicesNativeMethods
    {
        /// <summary>
        /// Start mode of a service ("Boot", "System", "Auto", "Manual", "Disabled"), as the service control manager
        /// keeps it; null when the service is not installed.
        /// </summary>
        public static string GetServiceStartMode(string serviceName)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
            {
                object start = key != null ? key.GetValue("Start") : null;
                if (!(start is int))
                {
                    return null;
                }
                switch ((int)start)
                {
                    case 0: return "Boot";
                    case 1: return "System";
                    case 2: return "Auto";
                    case 3: return "Manual";
                    case 4: return "Disabled";
                    default: return null;
                }
            }
        }
    }
}
