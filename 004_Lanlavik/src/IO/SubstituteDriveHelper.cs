using System;
using System.Runtime.InteropServices;
using System.Text;
using Microsoft.Win32;

namespace Lanlavik.IO
{
    /// <summary>
    /// Substituted drives (as the subst command makes them): a drive letter standing for a folder, defined through
    /// the DOS device names; a persistent one is also written under Session Manager\DOS Devices so that it comes back
    /// after a restart.
    /// </summary>
    public static class SubstituteDriveHelper
    {
        private const string DosDevicesKey = @"SYSTEM\CurrentControlSet\Control\Session Manager\DOS Devices";
        private const string SubstitutePrefix = @"\??\";
        private const int DddRemoveDefinition = 0x2;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool DefineDosDevice(int flags, string deviceName, string targetPath);

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int QueryDosDevice(string deviceName, StringBuilder targetPath, int max);

        /// <summary>
        /// The folder that the drive letter stands for, or an empty string when the letter is not a substituted drive.
        /// </summary>
        public static string IsMappedTo(string letter)
        {
            var target = new StringBuilder(1024);
            if (QueryDosDevice(letter + ":", target, target.Capacity) == 0)
            {
                return string.Empty;
            }
            string path = target.ToString();
            return path.StartsWith(SubstitutePrefix, StringComparison.Ordinal) ? path.Substring(SubstitutePrefix.Length) : string.Empty;
        }

        /// <summary>
        /// Makes the drive letter stand for the folder; <paramref name="persistent"/> keeps it after a restart.
        /// </summary>
        public static DriveMappingResult MapFolderToDrive(string letter, string folder, bool persistent)
        {
            if (!string.IsNullOrEmpty(IsMappedTo(letter)))
            {
                return DriveMappingResult.DriveAlreadyExists;
            }
            if (!DefineDosDevice(0, letter + ":", folder))
            {
                return DriveMappingResult.NotMapDrive;
            }
            if (persistent)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DosDevicesKey))
                {
                    key.SetValue(letter + ":", SubstitutePrefix + folder);
                }
            }
            return DriveMappingResult.Ok;
        }

        /// <summary>
        /// Removes the substituted drive, and its persistent definition if any.
        /// </summary>
        public static DriveMappingResult UnMapDrive(string letter)
        {
            string folder = IsMappedTo(letter);
            if (string.IsNullOrEmpty(folder))
            {
                return DriveMappingResult.DriveNotFound;
            }
            if (!DefineDosDevice(DddRemoveDefinition, letter + ":", SubstitutePrefix + folder))
            {
                return DriveMappingResult.Error;
            }
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DosDevicesKey, true))
            {
                if (key != null && key.GetValue(letter + ":") != null)
                {
                    key.DeleteValue(letter + ":");
                }
            }
            return DriveMappingResult.Ok;
        }
    }
}
