using System;
using System.IO;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.IO;
using Lanlavik.Reporting.Designing.IO;

namespace Lanlavik.Reporting.Designing.Behaviors
{
    /// <summary>
    /// Objet possédant toute les behavior standard pour l'initialisation du designer à partir d'un fichier de description
    /// </summary>
    public sealed class DesignerDescriptionRequestByFileDescriptor : DesignerDescriptionRequestBase, IDisposable
    {
        #region Fields

        /// <summary>
        /// Chemin du fichier temporaire de description
        /// </summary>
        private string _fileDescriptorTempPath;
        #endregion

        #region Events

        /// <summary>
        /// Événement indiquant que l'on a besoin du fichier de description
        /// </summary>
        public event EventHandler<NeedFileDescriptorEventArgs> ReportFileDescriptor;
        #endregion

        #region Methods
        

        /// <summary>
        /// Obtient les interfaces designer
        /// </summary>
        /// <param name="sender">Objet appelant la méthode</param>
        /// <param name="e">Évènements liés aux interfaces</param>
        protected override void GetDesignerInterface(object sender, DefineDesignerInterfaceEventArgs e)
        {
            //Chemin du fichier  de description
            e.DesignerInterfaceSettings.DescriptorFilePath = string.Empty;

            //Vérification de la présence d'un event en attente d'un fichier de description
            if (ReportFileDescriptor == null)
            {
                // Without a subscriber there is no way to obtain the description, so configuration
                // fails fast instead of leaving an empty descriptor path.
                throw new DesignerException("This Behavior must be define with the eventHandler 'NeedFileDescriptorEvent'.");
            }

            //Réinitialiser le fichier de description temporaire
            ReleaseFileDescriptor();

            //Arguments de l'évènement
            var descriptorEventArgs = new NeedFileDescriptorEventArgs();

            //Appel de l'évènement afin de recuperer le fichier de description
            ReportFileDescriptor(sender, descriptorEventArgs);

            // On failure DescriptorFilePath stays empty, but the interface types below are still
            // set and the event is still marked handled.
            if (descriptorEventArgs.BusinessResult.IsSuccess)
            {
                //Créer le fichier de description
                string descriptorFilePath = CreateFileDescriptor(descriptorEventArgs);
                if (descriptorEventArgs.BusinessResult.IsSuccess)
                {
                    e.DesignerInterfaceSettings.DescriptorFilePath = descriptorFilePath;
                }
            }

            // Errors raised by the subscriber are carried into the caller's result even when no
            // descriptor path is produced.
            e.BusinessResult.Merge(descriptorEventArgs.BusinessResult);

            //Mise à jour de l'interface des champs unique
            e.DesignerInterfaceSettings.UniqueFieldInterfaceType = DesignerInterfaceType.FileDescriptor;

            //Mise à jour de l'interface des champs itérés
            e.DesignerInterfaceSettings.ItérateFieldInterfaceType = DesignerInterfaceType.FileDescriptor;

            //Mise à jour de l'interface du tri
            e.DesignerInterfaceSettings.SortFieldInterfaceType = DesignerInterfaceType.FileDescriptor;

            //Mise à jour de l'interface d'itération
            e.DesignerInterfaceSettings.IterationInterfaceType = DesignerInterfaceType.FileDescriptor;

            // Marking the event handled tells the caller this behavior has fully defined the
            // designer interfaces.
            e.Handled = true;
        }

        /// <summary>
        /// Choisi le champ unique
        /// </summary>
        protected override void ChooseField(object sender, NeedFieldInfoEventArgs e)
        {
            // Field choice is left to other handlers; this behavior only supplies the description
            // file.
            e.Handled = false;
        }

        /// <summary>
        /// Choisi le champ itéré
        /// </summary>
        /// <param name="sender">Objet appelant la méthode</param>
        /// <param name="e">Évènements liés aux itérations</param>
        protected override void ChooseIteration(object sender, NeedIterationInfoEventArgs e)
        {
            // Iteration choice is left to other handlers, as for fields.
            e.Handled = false;
        }

        /// <summary>
        /// Lecture d'un champ unique dans le fichier de description
        /// </summary>
        protected override void FindField(object sender, NeedFieldInfoEventArgs e)
        {
            // Field lookup is not answered here; the lookup providers read the description file
            // instead.
            e.Handled = false;
        }

        /// <summary>
        /// Recherche d'un itéré dans le fichier de description
        /// </summary>
        /// <param name="sender">Objet appelant la méthode</param>
        /// <param name="e">Évènements liés aux itérations</param>
        protected override void FindIteration(object sender, NeedIterationInfoEventArgs e)
        {
            // Iteration lookup is likewise left to other handlers.
            e.Handled = false;
        }

        /// <summary>
        /// Création du fichier de description
        /// </summary>
        private string CreateFileDescriptor(NeedFileDescriptorEventArgs fileDescriptorEventArgs)
        {
            //Si le chemin du fichier de description est fourni
            if (!string.IsNullOrEmpty(fileDescriptorEventArgs.FileDescriptorPath))
            {
                //Retourne le chemin
                return fileDescriptorEventArgs.FileDescriptorPath;
            }

            //Si un flux de description est fourni
            if (fileDescriptorEventArgs.FileDescriptorStream != null)
            {
                // A supplied path wins over a stream; a stream is copied to a temporary file so
                // that readers can always open the description by path.
                try
                {
                    // The temporary file is recorded before copying so that ReleaseFileDescriptor
                    // deletes it even if the copy fails.
                    _fileDescriptorTempPath = Path.GetTempFileName();

                    // GetTempFileName has already created the empty file, so Open is enough and
                    // the copy writes from offset zero.
                    using (FileStream destinationFileStream = new FileStream(_fileDescriptorTempPath, FileMode.Open, FileAccess.ReadWrite))
                    {
                        // A stream already read by the subscriber is rewound when possible; a
                        // non-seekable one is copied from its current position.
                        if (fileDescriptorEventArgs.FileDescriptorStream.CanSeek) fileDescriptorEventArgs.FileDescriptorStream.Seek(0, SeekOrigin.Begin);

                        // The source stream stays open; its owner is the subscriber that supplied
                        // it.
                        StreamHelper.CopyStream(fileDescriptorEventArgs.FileDescriptorStream, destinationFileStream);
                    }
                }
                catch (IOException ioEx)
                {
                    // Copy failures become business errors on the event arguments rather than
                    // exceptions, and the temporary path is still returned.
                    fileDescriptorEventArgs.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, ResourceTypes.Errors, "Errors.ExceptionOnReportingGenerationDPError", ioEx.Message);
                }
                catch (UnauthorizedAccessException authorizedEx)
                {
                    fileDescriptorEventArgs.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, ResourceTypes.Errors, "Errors.ExceptionOnReportingGenerationDPError", authorizedEx.Message);
                }
                catch (Lanlavik.Reporting.Data.ReportingDataException ex)
                {                
                    fileDescriptorEventArgs.BusinessResult.AddError(BusinessErrorKinds.ReportingProcess.ExceptionOnGenerationError, ResourceTypes.Errors, "Errors.ExceptionOnReportingGenerationDPError", ex.Message);
                }

            }
            else
            {
                // Neither a path nor a stream was supplied, which is a configuration error rather
                // than a business error.
                throw new DesignerException("This Behavior cann't be initialize with the data on eventHandler 'NeedFileDescriptorEvent'.");
            }
            return _fileDescriptorTempPath;
        }

        /// <summary>
        /// Supprimer le fichier temporaire
        /// </summary>
        private void ReleaseFileDescriptor()
        {
            // The field is cleared in finally so that a failed delete does not leave a stale path
            // to be deleted again.
            try
            {
                //Suppression du fichier temporaire de la description
                if (!string.IsNullOrEmpty(_fileDescriptorTempPath))
                {
                    // File.Delete does not throw when the file is already missing, so repeated
                    // releases are harmless.
                    File.Delete(_fileDescriptorTempPath);
                }
            }
            finally
            {
                //Marquage de la disparition du fichier
                _fileDescriptorTempPath = null;
            }
        }
        #endregion

        #region Methods (from IDisposable)

        /// <summary>
        /// Removes any temporary description copy; a supplied path is never stored in the field and
        /// so is never deleted.
        /// </summary>
        public void Dispose()
        {
            ReleaseFileDescriptor();
        }

        #endregion
    }
}
