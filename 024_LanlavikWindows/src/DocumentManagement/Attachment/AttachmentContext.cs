using System.Collections;
using System.Collections.Generic;
using Lanlavik.Data.IO;
using Lanlavik.Diagnostics;

namespace Lanlavik.Windows.DocumentManagement.Attachment
{
    /// <summary>
    /// UIContext pour les gestionnaires de pièces jointes et le module.
    /// </summary>
    public class AttachmentContext : UIContextBase<AttachmentContext>
    {
        /// <summary>
        /// Constructeur.
        /// </summary>
        public AttachmentContext()
        {
        }

        /// <summary>
        /// Constructeur.
        /// </summary>
        /// <param name="fileNameList">
        /// Liste des noms de fichiers à ajouter.
        /// </param>
        /// <param name="outputPath">
        /// Répertoire cible quand il n'est pas specifié.
        /// </param>
        /// <param name="workingDirectory">
        /// Directory qui contient les fichiers enregistrés.
        /// </param>
        /// <param name="formTitle">
        /// Titre du formulaire.
        /// </param>
        public AttachmentContext(IEnumerable<string> fileNameList, string outputPath, string workingDirectory, string formTitle = null)
            : this()
        {
            // Kept by reference and never copied; later changes to the caller's sequence show
            // through FileNameList.
            _fileNameList = fileNameList;
            _formTitle = formTitle;
            _outputPath = outputPath;
            _workingDirectory = workingDirectory;
        }

        /// <summary>
        /// Liste des noms de fichiers à ajouter.
        /// </summary>
        /// <remarks>
        /// L'ajouout s'effectue uniquement si l'UIContext n'est pas frozen.
        /// </remarks>
        public IEnumerable<string> FileNameList
        {
            get
            {
                return _fileNameList;
            }
        }
        /// <summary>
        /// Has no setter and no frozen check; it changes only through the constructor or Assign.
        /// </summary>
        private IEnumerable<string> _fileNameList;

        /// <summary>
        /// Title du document List récupérer.
        /// </summary>
        public string FormTitle
        {
            get
            {
                return _formTitle;
            }

            set
            {
                // Equal values return early, so setting the same value on a frozen context does
                // not throw and raises no PropertyChanged.
                if (!object.Equals(_formTitle, value))
                {
                    CheckIsNotFrozen();
                    _formTitle = value;
                    RaisePropertyChanged("FormTitle");
                }
            }
        }
        private string _formTitle;

        /// <summary>
        /// Répertoire cible quand il n'est pas specifié.
        /// </summary>
        public string OutputPath
        {
            get
            {
                return _outputPath;
            }

            set
            {
                if (!object.Equals(_outputPath, value))
                {
                    CheckIsNotFrozen();
                    _outputPath = value;
                    RaisePropertyChanged("OutputPath");
                }
            }
        }

        private string _outputPath;

        /// <summary>
        /// Directory qui contient les fichiers enregistrés.
        /// </summary>
        public string WorkingDirectory
        {
            get
            {
                return _workingDirectory;
            }

            set
            {
                if (!object.Equals(_workingDirectory, value))
                {
                    CheckIsNotFrozen();
                    _workingDirectory = value;
                    RaisePropertyChanged("WorkingDirectory");
                }
            }
        }
        private string _workingDirectory;

        #region Overrides

        /// <summary>
        /// Assigne la propriété es instance du contexte client.
        /// </summary>
        /// <param name="source">
        /// Instance du contexte client dont les propriétés sont assignées à l'instance courante.
        /// </param>
        protected override void Assign(AttachmentContext source)
        {
            if (source == null)
            {
                throw new System.ArgumentNullException("source");
            }

            // Base Assign is called before the fields are copied; the fields are set directly, so
            // no PropertyChanged is raised here.
            base.Assign(source);
            // The list reference is shared with the source, not duplicated.
            _fileNameList = source.FileNameList;
            _formTitle = source.FormTitle;
            _outputPath = source.OutputPath;
            _workingDirectory = source.WorkingDirectory;
        }
        #endregion Overrides
    }
}
