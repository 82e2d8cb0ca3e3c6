namespace Lanlavik.Configuration
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Microsoft.Win32;

    /// <summary>
    /// DebugSetting - singleton class to allow to get settings IsActiveDebugModeRegistry and IsActiveDebugDevModeRegistry
    /// This singleton a sens, when all settings are into one singleton
    /// </summary>
    public static class DebugSetting
    {
        /// <summary>
        /// Indicate if debug mode is active
        /// </summary>
        /// <remarks>
        /// This is usefull when we want to active debug mode on client
        /// </remarks>
        public static bool IsActiveDebugModeRegistry
        {
            get
            {
                bool isActive = false;

                // HKLM is read in this process's registry view, so a 32-bit process sees the
                // WOW6432Node branch.
                RegistryKey hklmView = Registry.LocalMachine;
                try
                {
                    // IW registry key in 6 node
                    RegistryKey key = hklmView.OpenSubKey(@"SOFTWARE\Lanlavik\Tools", RegistryKeyPermissionCheck.ReadSubTree);

                    if (key != null)
                    {
                        // The comparison ignores case; a missing value counts as "FALSE", and a
                        // non-string value fails the cast and ends up as false.
                        isActive = string.Equals(((string)key.GetValue("Debug", "FALSE")).ToUpper(CultureInfo.InvariantCulture), "TRUE", StringComparison.Ordinal);
                        key.Close();
                    }
                }
                catch
                {
                }
                finally
                {
                    hklmView.Close();
                }

                return isActive;
            }
        }

        /// <summary>
        /// Indicate if debug mode is active
        /// </summary>
        /// <remarks>
        /// This is usefull when we want to active debug mode on client
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static bool IsActiveDebugDevModeRegistry
        {
            get
            {
                bool isActive = false;

                RegistryKey hklmView = Registry.LocalMachine;
                try
                {
                    // IW registry key in 6 node
                    RegistryKey key = hklmView.OpenSubKey(@"SOFTWARE\Lanlavik\Tools", RegistryKeyPermissionCheck.ReadSubTree);

                    if (key != null)
                    {
                        // Same rules as IsActiveDebugModeRegistry, but for the "DebugDev" value.
                        isActive = string.Equals(((string)key.GetValue("DebugDev", "FALSE")).ToUpper(CultureInfo.InvariantCulture), "TRUE", StringComparison.Ordinal);
                        key.Close();
                    }
                }
                catch
                {
                }
                finally
                {
                    hklmView.Close();
                }

                return isActive;
            }
        }
    }
}
