using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Windows.Backup;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The client's screen controller, as the backup manager is handed it: the destination the user chose is kept
    /// (any other controller has it forced to NoGestion).
    /// </summary>
    public class UIBackupControllerTests
    {
        [Fact]
        public void The_backup_manager_keeps_the_user_destination_for_the_screen_controller()
        {
            BackupManager.ControllerDescription.TranslateFor(UIBackupController.Description);
            var manager = new BackupManager();
            var args = new GenerateArgs { ContainerRootDescription = new BackupDescription(), UserDestination = BackupUserDestination.Source };

            Assert.IsType<UIBackupController>(manager.Controller);
            // No location to store the backup: the generation is refused after the destination was decided.
            Assert.Throws<BackupException>(() => manager.Generate(args));
            Assert.Equal(BackupUserDestination.Source, args.UserDestination);
        }
    }
}
