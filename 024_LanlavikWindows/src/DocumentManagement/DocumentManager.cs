using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.IO;
using Lanlavik.Windows.DocumentManagement.Attachment;
using Lanlavik.Windows.DocumentManagement.Scanner;
using Lanlavik.Windows.Host;
using Microsoft.Win32;
using Lanlavik.Windows.DocumentManagement.Viewers;
using Lanlavik.Windows.IO;
using Pdf = Lanlavik.Windows.DocumentManagement.Pdf;
using System.Drawing.Printing;

namespace Lanlavik.Windows.DocumentManagement
{
    /// <summary>
    /// Regroupe les points d'entrée pour la GED
    /// </summary>
    public static class DocumentManager
    {
        #region constants

        internal const string OptionalPluginAssemblyName = "ZALNETRO.Windows.DocumentManagement";
        internal const string OptionalPluginNamespace = "Lanlavik.Windows.DocumentManagement";

        #endregion

        /// <summary>
        /// Indique si les plugins optionnels doivent être préchargés
        /// </summary>
        public static bool NeedsPreloadPlugin { get; set; }

        /// <summary>
        /// Si true, un message d'erreur concernant le plugin s'est déjà affiché.
        /// </summary>
        private static bool _preloadPluginErrorAlreadyDisplayed = false;

        /// <summary>
        /// Names of assemblies already preloaded, created on the first success. Failed names are
        /// never added, so the next call tries them again.
        /// </summary>
        private static HashSet<string> _preloadPluginHashSet;

        static DocumentManager()
        {
            // Preloading is on by default; when set to false, PreloadPlugin does nothing and
            // returns true.
            NeedsPreloadPlugin = true;
        }

        /// <summary>
        /// Returns true when no load is attempted (preloading off, needsPreload false, or the name
        /// already loaded); returns false only when a load was tried and failed.
        /// </summary>
        internal static bool PreloadPlugin(string assemblyName, bool needsPreload)
        {
            if (String.IsNullOrWhiteSpace(assemblyName))
            {
                throw new ArgumentNullException("assemblyName", "assemblyName can't be null or empty");
            }

            var loaded = true;

            if (NeedsPreloadPlugin && needsPreload && (_preloadPluginHashSet == null || !_preloadPluginHashSet.Contains(assemblyName)))
            {
                // Only FileNotFoundException, FileLoadException and BadImageFormatException turn
                // into false below; any other exception propagates to the caller.
                try
                {
                    var fullName = assemblyName;

                    // For example "ZALNETRO.Windows.DocumentManagement" is looked up as
                    // "ZALNETRO.Windows.DocumentManagement.dll"; a relative name resolves against
                    // the current directory.
                    if (!fullName.EndsWith(".dll", StringComparison.Ordinal))
                    {
                        fullName += ".dll";
                    }

                    if (File.Exists(fullName))
                    {
                        var assemblyname = new AssemblyName(assemblyName);

                        // Releases the memory reserved for the document viewer before the managed
                        // assembly and the native plugin library are loaded.
                        ApplicationBase.Current.FreeReservedMemory(ApplicationBase.ReservedAreas.DocumentViewer);

                        Assembly.Load(assemblyname);

                        UnsafeNativeMethods.LoadLibrary("GdPicture.NET.12.image.gdimgplug.dll");

                        if (_preloadPluginHashSet == null)
                        {
                            _preloadPluginHashSet = new HashSet<string>();
                        }

                        // Recorded only after both loads have returned, so an exception above
                        // leaves the name free to be retried.
                        _preloadPluginHashSet.Add(assemblyName);
                    }
                    else
                    {
                        loaded = false;
                    }
                }
                catch (FileNotFoundException)
                {
                    loaded = false;
                }
                catch (FileLoadException)
                {
                    loaded = false;
                }
                catch (BadImageFormatException)
                {
                    loaded = false;
                }

                // The message is shown at most once per process, whichever assembly failed; later
                // failures only return false.
                if (!loaded && !_preloadPluginErrorAlreadyDisplayed)
                {
                    DialogBox.ShowInformation("DocumentManagement.GeneralErrors.ErrorDuringPreloadPlugin");
                    _preloadPluginErrorAlreadyDisplayed = true;
                }
            }

            return loaded;
        }

        /// <summary>
        /// Affiche la boite de dialogue Attachment en mode modal.
        /// </summary>
        /// <param name="context">
        /// The <see cref="AttachmentContext"/>.
        /// </param>
        /// <returns>
        /// Résultat produit en sortie du formulaire <see cref="AttachmentForm"/>
        /// - La propriété Value contient
        /// la liste des éléments sauvegardés par l'utilisateur (documents supprimés ou arrachés du fichier PJ initial exclus).
        /// </returns>
        public static BusinessResult<AttachmentResult> ShowAttachmentDialog(AttachmentContext context)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            var businessResult = new BusinessResult<AttachmentResult>();

            // Fails when changes are in progress; then no directory is created and no dialog is
            // shown, only the error is returned.
            if (UIContextBase<AttachmentContext>.TryChange(context))
            {
                // The output directory must exist before the form opens; if creating it fails, the
                // error is merged and the dialog is skipped.
                var businessResult2 = DirectoryInfoHelper.CreateDirectory(context.OutputPath);
                businessResult.Merge(businessResult2);

                if (businessResult.IsSuccess)
                {
                    var attachmentForm = new AttachmentForm();

                    DialogResult dialogResult;
                    try
                    {
                        // The UI file service replaces the default one only while the dialog is
                        // open; the finally restores the default even if ShowDialog throws.
                        InternalFileSystemInfoHelper<FileInfo, IFileInfoService, FileInfoService>.RegisterService<UIFileInfoService>();

                        dialogResult = attachmentForm.ShowDialog();
                    }
                    finally
                    {
                        InternalFileSystemInfoHelper<FileInfo, IFileInfoService, FileInfoService>.RegisterDefaultService();
                    }

                    switch (dialogResult)
                    {
                        // Only OK fills Value; every other listed result leaves it unset, and an
                        // unlisted value throws.
                        case DialogResult.OK:
                            businessResult.Value = attachmentForm.Module.AttachmentResult;
                            break;
                        case DialogResult.Yes:
                        case DialogResult.No:
                        case DialogResult.Cancel:
                        case DialogResult.None:
                        case DialogResult.Custom1:
                        case DialogResult.Custom2:
                        case DialogResult.Custom3:
                            break;
                        default:
                            throw new InvalidEnumArgumentException("dialogResult", (int)dialogResult, typeof(DialogResult));
                    }
                }
            }
            else
            {
                businessResult.AddError(BusinessErrorKinds.DocumentManagementRef.OnGoingChanges, ResourceTypes.FRFRResource,  "DocumentManagement.Attachment.AttachmentForm.OnGoingChangesError");
            }

            return businessResult;
        }

        public static BusinessResult<AttachmentResult> ShowAttachmentDialog(AttachmentContext context, ScannerConfiguration configuration)
        {
            // Runs the dialog under the given scanner configuration through
            // ScannerConfiguration.Execute.
            var businessResult = ScannerConfiguration.Execute(() => ShowAttachmentDialog(context), configuration);
            return businessResult;
        }

        #region scanner

        public static BusinessResult CheckScannerConfiguration()
        {
            Wait.ShowWaitStatus();
            var result = ScannerHelper.ScannerService.CheckConfiguration();

            return result;
        }

        public static BusinessResult CheckScannerConfiguration(ScannerConfiguration configuration)
        {
            var businessResult = ScannerConfiguration.Execute(() => CheckScannerConfiguration(), configuration);
            return businessResult;
        }

        /// <summary>
        /// Scanne un document.
        /// </summary>
        /// <returns>
        /// BusinessResult, qui n'est pas <see cref="BusinessResult.IsSuccess"/> si aucun document n'a été scanné.
        /// </returns>
        public static BusinessResult<IEnumerable<string>> Scan()
        {
            Wait.ShowWaitStatus();
            var result = ScannerHelper.ScannerService.Scan();

            return result;
        }

        /// <summary>
        /// Scanne un document.
        /// </summary>
        /// <returns>
        /// BusinessResult, qui n'est pas <see cref="BusinessResult.IsSuccess"/> si aucun document n'a été scanné.
        /// </returns>
        public static BusinessResult<IEnumerable<string>> Scan(ScannerConfiguration configuration)
        {
            var businessResult = ScannerConfiguration.Execute(() => Scan(), configuration);
            return businessResult;
        }

        /// <summary>
        /// Tente de changer la <see cref="ScannerConfiguration"/>.
        /// La modifiquation réussit si aucun changement n'est présentement en cours.
        /// </summary>
        /// <param name="configuration">
        /// La <see cref="ScannerConfiguration"/> à utiliser.
        /// </param>
        /// <returns>
        /// True si la modification a réussie, false, s'il y a des changements en cours.
        /// </returns>
        public static bool TryChangeScannerConfiguration(ScannerConfiguration configuration)
        {
            var value = UIContextBase<ScannerConfiguration>.TryChange(configuration);
            return value;
        }

        #endregion

        #region PDF

        /// <summary>
        /// Renvoie le <see cref="ViewerForm"/>. S'il n'existe pas, le créée.
        /// </summary>
        private static ViewerForm ViewerFormInstance
        {
            // Created on first use and reused by every later ShowViewer call.
            get
            {
                if (_viewerFormInstance == null)
                {
                    _viewerFormInstance = new ViewerForm();
                }

                return _viewerFormInstance;
            }
        }

        /// <summary>
        /// Renvoie le <see cref="ViewerForm"/> de la boite de dialogue. S'il n'existe pas, le créée.
        /// </summary>
        private static ViewerForm ViewerFormDialogInstance
        {
            // Kept apart from the modeless instance, so the modal and modeless viewers never share
            // a form.
            get
            {
                if (_viewerFormDialogInstance == null)
                {
                    _viewerFormDialogInstance = new ViewerForm();
                }

                return _viewerFormDialogInstance;
            }
        }

        private static ViewerForm _viewerFormInstance;
        private static ViewerForm _viewerFormDialogInstance;

        /// <summary>
        /// Affiche le visionneur PDF.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        public static void ShowViewer(string fileName)
        {
            ViewerFormInstance.Show(fileName);
        }

        /// <summary>
        /// Affiche le visionneur en dialogue modal PDF.
        /// </summary>
        /// <param name="fileName">
        /// The file name.
        /// </param>
        public static void ShowViewerDialog(string fileName)
        {
            ViewerFormDialogInstance.ShowDialog(fileName, DialogHostButton.OK);
        }

        /// <summary>
        /// Returns false when changes are in progress, like the other TryChange entry points.
        /// </summary>
        public static bool TryChangeViewer(string fileName)
        {
            var viewerContext = new ViewerContext(fileName);
            return UIContextBase<ViewerContext>.TryChange(viewerContext);
        }

        #endregion

        /// <summary>
        /// Lance l'impression d'un fichier pdf
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="documentName"></param>
        /// <param name="printerSettings"></param>
        /// <returns></returns>
        public static BusinessResult PrintPdf(string filePath, string documentName, PrinterSettings printerSettings)
        {
            // A null or empty path is rejected before printing; documentName and printerSettings
            // are passed on as given.
            Requires.NotNullOrEmpty(filePath, "filePath");

            return Pdf.GDPicturePdfHelper.GDPicturePdfService.Print(filePath, documentName, printerSettings);
        }
    }
}
