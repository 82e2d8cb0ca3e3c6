using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lanlavik.Progiciel.Deployment.Patch.Installer
{
    /// <summary>
    /// Une installation à patcher : son dossier racine et, par dossier de couche, le package à y appliquer.
    /// </summary>
    internal class InstallDescription
    {
        readonly Dictionary<DirectoryInfo, PackageDescription> _layerPaths = new Dictionary<DirectoryInfo, PackageDescription>();

        readonly List<string> _errors = new List<string>();

        /// <summary>
        /// Crée l'installation du dossier racine donné (le parent de ses dossiers de couche).
        /// </summary>
        internal InstallDescription(DirectoryInfo rootDirectory)
        {
            RootDirectory = rootDirectory;
        }

        /// <summary>
        /// Dossier racine de l'installation.
        /// </summary>
        internal DirectoryInfo RootDirectory { get; private set; }

        /// <summary>
        /// Dossiers de couche de l'installation, dans l'ordre d'ajout, avec le package à y appliquer.
        /// </summary>
        internal Dictionary<DirectoryInfo, PackageDescription> LayerPaths { get { return _layerPaths; } }

        /// <summary>
        /// Nom de l'application, lu dans le manifeste du premier package.
        /// </summary>
        internal string Application
        {
            get { return LayerPaths.Values.Select(package => package.LayerDescription.Application).FirstOrDefault(); }
        }

        /// <summary>
        /// Erreurs survenues en patchant cette installation.
        /// </summary>
        internal IList<string> Errors { get { return _errors; } }

        /// <summary>
        /// Indique si une erreur est survenue en patchant cette installation.
        /// </summary>
        internal bool HasError { get { return _errors.Count > 0; } }

        /// <summary>
        /// Indique si le patch de cette installation a été tenté.
        /// </summary>
        internal bool HasBeenTreated { get; set; }

        /// <summary>
        /// Ajoute un dossier de couche et le package qui le patche.
        /// </summary>
        internal void AddLayerDirectory(DirectoryInfo layerDirectory, PackageDescription package)
        {
            _layerPaths.Add(layerDirectory, package);
        }
    }
}
