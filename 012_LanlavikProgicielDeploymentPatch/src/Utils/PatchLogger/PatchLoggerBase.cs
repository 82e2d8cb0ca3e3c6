using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using Lanlavik.Progiciel.Deployment.Patch.Installer;

namespace Lanlavik.Progiciel.Deployment.Patch.Utils.PatchLogger
{
    /// <summary>
    /// Classe commune pour créer des loggers de patch.
    /// </summary>
    internal abstract class PatchLoggerBase : IPatchLogger
    {
        /// <summary>
        /// Groups pending errors by log directory and writes each group with the concrete logger;
        /// only directories listed in LogDirectoriesDict receive anything.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Log(PatchErrorManager errorManager)
        {
            // On assosie une intance de PatchErrorItem à un dossier d'installation
            // ainsi si un item est déstiné à deux applications ou plus il faudra le logger deux fois
            var logGrouping = new Dictionary<string, List<PatchErrorItem>>();
            // Every known directory gets a list, even an empty one, so the abstract Log runs for
            // each directory, possibly with no items.
            foreach (var logDir in errorManager.LogDirectoriesDict.Keys)
            {
                logGrouping.Add(logDir, new List<PatchErrorItem>());
            }

            // On regroupe maintenant les items par chemin de log d'application
            foreach (var errorItem in errorManager.PatchErrorsSinceLastLog)
            {
                // Si l'item n'a pas de chemin associé, il est destiné à toutes les applications
                // On doit disposer au préalable d'au moins 1 chemin de log.
                if (errorItem.ErrorType == PatchErrorType.Generic)
                {
                    // Generic items are copied into every directory's list; when no
                    // directory is known they are dropped.
                    foreach (var applicationPath in logGrouping.Keys.ToList())
                    {
                        logGrouping[applicationPath].Add(errorItem);
                    }
                }
                else
                {
                    // An item without an ApplicationPath, or whose ApplicationPath is not a known
                    // directory, is dropped.
                    if (errorItem.ApplicationPath != null && logGrouping.ContainsKey(errorItem.ApplicationPath))
                    {
                        logGrouping[errorItem.ApplicationPath].Add(errorItem);
                    }
                }
            }
            foreach (var dir in logGrouping.Keys)
            {
                // A failure for one directory is swallowed so the others are still written;
                // nothing reports it.
                try
                {
                    Log(errorManager.LogDirectoriesDict[dir], logGrouping[dir]);
                }
                catch
                {
                    // Quoi qu'il se passe ne doit pas empêcher l'ajout dans les autres dossiers.
                }
            }
        }

        /// <summary>
        /// Called once per known directory, possibly with an empty sequence.
        /// </summary>
        protected abstract void Log(DirectoryInfo directoryInfo, IEnumerable<PatchErrorItem> errorItems);

        /// <summary>
        /// Name to be used with the log file.
        /// </summary>
        public abstract string FileName { get; }
    }
}
