/*
 * Sets the backup options in CommandLineParameters.Default, calls
 * ConsoleCommandLineBackupController.GenerateArgs, and reads Environment.ExitCode to learn which
 * argument was refused. A missing or unknown location kind gives LocationTypeArgsError. A Local
 * kind with no path, or with a folder that does not exist, gives LocationUseToStoreError. In both
 * cases no storage location is set. An existing folder becomes a local location at its full path,
 * with the replace flag, the command-line login as the user name, the ApplicationTimer trigger and
 * Domain content. The exit code belongs to the whole process, so the tests share a collection to
 * stop other tests running alongside them.
 */
using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Configuration;
using Lanlavik.Progiciel.Data.Backup;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The command-line backup controller turning its /Backup arguments into the orders of a backup, as the console
    /// program hands them on (the exit code tells which argument was refused).
    /// </summary>
    [Collection("Environment.ExitCode")]
    public class CommandLineBackupArgumentsTests
    {
        [Theory]
        [InlineData(null, null, CommandLineBackupError.LocationTypeArgsError)]
        [InlineData("Nowhere", null, CommandLineBackupError.LocationTypeArgsError)]
        [InlineData("Local", null, CommandLineBackupError.LocationUseToStoreError)]
        [InlineData("Local", "missing-folder", CommandLineBackupError.LocationUseToStoreError)]
        public void A_backup_with_a_missing_unknown_or_refused_location_is_refused_with_its_exit_code(string locationKind, string locationPath, CommandLineBackupError expected)
        {
            var args = new GenerateArgs { ContainerRootDescription = new BackupDescription() };
            // A fresh Guid added to the folder name means the folder never exists. A null path is
            // passed on as null.
            BusinessResult<bool> result = Generate(locationKind, locationPath == null ? null : Path.Combine(Path.GetTempPath(), locationPath + Guid.NewGuid()), args, out int exitCode);

            Assert.False(result.IsSuccess);
            Assert.Equal((int)expected, exitCode);
            Assert.Null(args.LocationToStoreBackup);
        }

        [Fact]
        public void A_backup_to_an_existing_local_folder_is_ordered_there_for_the_command_line_login()
        {
            string folder = Path.Combine(Path.GetTempPath(), "clbackup-" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            try
            {
                var args = new GenerateArgs { ContainerRootDescription = new BackupDescription() };
                // The controller copies this shared login into the description's UserName.
                CommandLineParameters.Default.Authentication.Login = "night-operator";

                BusinessResult<bool> result = Generate("Local", folder, args, out int exitCode);

                Assert.True(result.IsSuccess, result.GetAllViolationMessages());
                Assert.Equal(0, exitCode);
                Assert.Equal(BackupLocationKind.Local, args.LocationToStoreBackup.LocationKind);
                // Both sides are compared as full paths with any trailing separator trimmed, so a
                // folder given with or without its final separator matches.
                Assert.Equal(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar), ((BackupLocationDescriptionPath)args.LocationToStoreBackup.LocationDescription).Path.TrimEnd(Path.DirectorySeparatorChar));
                Assert.True(args.ReplaceOldBackup);
                var description = (BackupDescription)args.ContainerRootDescription;
                Assert.Equal("night-operator", description.UserName);
                // The trigger is ApplicationTimer, not CommandLine.
                Assert.Equal(BackupTriggerType.ApplicationTimer, description.TriggerType);
                Assert.Equal(BackupContentType.Domain, description.ContentType);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Sets the three backup options and clears ExitCode so that any nonzero value afterwards
        /// was set by the controller. For example, a 3 left from an earlier run would otherwise
        /// pass for a refusal. The earlier value is put back in the finally block.
        /// </summary>
        private static BusinessResult<bool> Generate(string locationKind, string locationPath, GenerateArgs args, out int exitCode)
        {
            CommandLineParameters.Default.Backup.LocationKind = locationKind;
            CommandLineParameters.Default.Backup.LocationPath = locationPath;
            CommandLineParameters.Default.Backup.ReplaceOldBackup = true;
            int before = Environment.ExitCode;
            Environment.ExitCode = 0;
            try
            {
                BusinessResult<bool> result = new ConsoleCommandLineBackupController().GenerateArgs(args);
                exitCode = Environment.ExitCode;
                return result;
            }
            finally
            {
                Environment.ExitCode = before;
            }
        }
    }
}
