using System;
using System.Collections.Generic;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Windows.IO;


namespace Lanlavik.Windows
{
    /// <summary>
    /// Gère la sélection de fichiers et de dossiers.
    /// </summary>
    public static class FileDialog
    {

        private static IFileDialogService _fileDialogService;

        /// <summary>
        /// A FileDialogService is registered by default, so the static methods work without an
        /// explicit registration.
        /// </summary>
        static FileDialog()
        {
            RegisterVisualService();
        }

        /// <summary>
        /// Indique que l'application utilisera les ressources visuelles du framework pour sélectionner des fichiers et des dossiers.
        /// </summary>
        public static void RegisterVisualService()
        {
            var type = typeof(FileDialogService);
            RegisterService(type);
        }

        /// <summary>
        /// Indique à l'application le type du service à utiliser pour sélectionner les des fichiers et des dossiers.
        /// </summary>
        /// <param name="type">Le type du service. Ce type doit implémenter l'interface IFileDialogService</param>
        public static void RegisterService(Type type)
        {
            if (type == null) throw new ArgumentNullException("type");
            // The type needs a public parameterless constructor; otherwise Activator throws before
            // the interface check is reached.
            object instance = Activator.CreateInstance(type);
            // A type that does not implement IFileDialogService is rejected, and the service
            // registered before it stays in use.
            if (instance != null && instance is IFileDialogService)
            {
                // This is one static service for the whole application, and the last successful
                // registration replaces it.
                _fileDialogService = (IFileDialogService)instance;
            }
            else
            {
                throw new InvalidOperationException("RegisterService invalid.");
            }
        }

        /// <summary>
        /// Copie un ou plusieurs fichiers sélectionné(s) par l'utilisateur dans le dossier de destination passé en argument.
        /// </summary>
        /// <param name="destDirectory">Le dossier dans lequel on veut copier.</param>
        /// <param name="initialDirectory">Le dossier dans lequel la boîte de sélection de fichiers sera ouverte. 
        /// Ce dossier est différent du dossier de destination. Par exemple il peut s'agir du dernier dossier où l'utilisateur a sélectionné un fichier.</param>
        /// <param name="multiselect">Permet de sélectionner plusieurs fichiers à la fois. Par défaut, l'utilisateur peut sélectionner plusieurs fichiers dans la boîte de dialogue.</param>
        /// <param name="titleResourceId">Permet de spécifier le titre de la boîte de dialogue.</param>
        /// <param name="filter">Permet de filtrer les types de fichiers.</param>
        /// <returns>Un dictionnaire <see cref="IDictionary{FileInfo , FileInfo}"/> contenant le fichier sélectionné (Key) et la copie du fichier dans le dossier (Value).</returns>
        public static BusinessResult<IDictionary<FileInfo, FileInfo>> SelectAndCopyFile(
            string destDirectory, string initialDirectory = "",
            bool multiselect = true, string titleResourceId = "IO.FileDialog.SelectFileTitle", string filter = null)
        {
            // The null check is made again here, so a replacement service is never called with a
            // null destination.
            if (destDirectory == null) throw new ArgumentNullException("destDirectory");

            BusinessResult<IDictionary<FileInfo, FileInfo>> returnResult =
                _fileDialogService.SelectAndCopyFile(destDirectory, initialDirectory, multiselect, titleResourceId, filter);

            return returnResult;
        }

        /// <summary>
        /// Sélectionne un ou plusieurs fichier(s).
        /// </summary>
        /// <param name="initialDirectory">Le dossier dans lequel la boîte de sélection de fichiers sera ouverte. 
        /// Ce dossier est différent du dossier de destination. Par exemple il peut s'agir du dernier dossier où l'utilisateur a sélectionné un fichier.</param>
        /// <param name="multiselect">Permet de sélectionner plusieurs fichiers à la fois. Par défaut, l'utilisateur peut sélectionner plusieurs fichiers dans la boîte de dialogue.</param>
        /// <param name="titleResourceId">Permet de spécifier le titre de la boîte de dialogue.</param>
        /// <param name="filter">Permet de filtrer les types de fichiers.</param>
        /// <returns>La liste des fichiers sélectionné.</returns>
        public static BusinessResult<IEnumerable<string>> SelectFile(
          string initialDirectory = "",
          bool multiselect = true, string titleResourceId = "IO.FileDialog.SelectFileTitle", string filter = null)
        {
            BusinessResult<IEnumerable<string>> returnResult = _fileDialogService.SelectFile(initialDirectory, multiselect, titleResourceId, filter);
            return returnResult;
        }

        /// <summary>
        /// Sélectionne un dossier.
        /// </summary>
        /// <param name="initialDirectory">Le dossier dans lequel la boîte de sélection de dossiers sera ouverte.</param>
        /// <param name="titleResourceId">Permet de spécifier le titre de la boîte de dialogue.</param>
        /// <returns>Le dossier sélectionné.</returns>
        public static BusinessResult<DirectoryInfo> SelectFolder(string initialDirectory = null, string titleResourceId = null)
        {
            BusinessResult<DirectoryInfo> returnResult = _fileDialogService.SelectFolder(initialDirectory, titleResourceId);
            return returnResult; 
        }
    }
}
