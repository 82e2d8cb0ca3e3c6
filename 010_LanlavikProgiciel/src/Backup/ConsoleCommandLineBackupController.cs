/*
 * Console variant of the command-line backup controller; it adds nothing to the behaviour it
 * inherits.
 */
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Backup
{
    public class ConsoleCommandLineBackupController : CommandLineBackupController
    {
    }
}
