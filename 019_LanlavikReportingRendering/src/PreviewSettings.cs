using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors;

namespace Lanlavik.Reporting.Rendering
{
    /// <summary>
    /// Représente les paramètres de l'aperçu
    /// </summary>
    public class PreviewSettings : BaseSettings
    {
        #region Generals

        /// <summary>
        /// The preview is modal by default; only code inside the assembly can change this.
        /// </summary>
        private bool _modalPreview = true;
        /// <summary>
        /// Récupère ou définit le modal de l'aperçu
        /// </summary>
        public bool ModalPreview
        {
            get { return _modalPreview; }
            internal set { _modalPreview = value; }
        }

        private string _previewTitle = string.Empty;
        /// <summary>
        /// Récupère ou définit le titre de l'aperçu
        /// </summary>
        public string PreviewTitle
        {
            get { return _previewTitle; }
            set { _previewTitle = value; }
        }

        /// <summary>
        /// Récupère ou définit la propriété indiquant s'il faut afficher les fonctions d'exportation dans des PDF
        /// </summary>
        public bool ShowExportToPdfActions { get; set; }

        private ExportPdfSettings _exportPdfSettings;
        /// <summary>
        /// Récupère les paramètres d'exportation en PDF
        /// </summary>
        public ExportPdfSettings ExportPdfSettings
        {
            get
            {
                // Created on first access, so this property never returns null and the same
                // instance is returned afterwards.
                if (_exportPdfSettings == null)
                {
                    _exportPdfSettings = new ExportPdfSettings();
                }

                return _exportPdfSettings;
            }
        }

        /// <summary>
        /// Survient avant la génération du PDF en aperçu
        /// </summary>
        public event EventHandler<PdfGeneratedInPreviewEventArgs> PdfGeneratedInPreview;
        /// <summary>
        /// Raised before the preview PDF is generated; it does nothing when there are no
        /// subscribers.
        /// </summary>
        internal void DoPdfGeneratedInPreview(object sender, PdfGeneratedInPreviewEventArgs e)
        {
            if (PdfGeneratedInPreview != null)
            {
                PdfGeneratedInPreview(sender, e);
            }
        }

        /// <summary>
        /// Survient avant le PopUp d'impression
        /// </summary>
        public event EventHandler<PrintGeneratedInPreviewEventArgs> PrintGeneratedInPreview;
        internal void DoPrintGeneratedInPreview(object sender, PrintGeneratedInPreviewEventArgs e)
        {
            if (PrintGeneratedInPreview != null)
            {
                PrintGeneratedInPreview(sender, e);
            }
        }

        /// <summary>
        /// Survient lors de l'exécution de la méthode Resynchronize
        /// </summary>
        public event EventHandler<SynchronizeReportEventArgs> SynchronizeReport;
        internal void DoSynchronizeReport(object sender, SynchronizeReportEventArgs e)
        {
            if (SynchronizeReport != null)
            {
                SynchronizeReport(sender, e);
            }
        }

        /// <summary>
        /// Survient lorsqu'une Action de bouton demande la ResynchroShow
        /// </summary>
        public event EventHandler<RenderRefreshShowEventArgs> RenderRefreshShow;
        internal void DoRenderRefreshShow(object sender, RenderRefreshShowEventArgs e)
        {
            if (RenderRefreshShow != null)
            {
                RenderRefreshShow(sender, e);
            }
        }

        /// <summary>
        /// Retourne si une action de type RenderRefreshShow a été abonnée
        /// </summary>
        public bool HasRenderRefreshShowAction
        {
            get
            {
                // Lets callers check whether a handler exists before offering the refresh action.
                return (RenderRefreshShow != null);
            }
        }

        /// <summary>
        /// Survient pour remplir la liste des boutons de la ContextualToolBar de synthèse
        /// </summary>
        public event EventHandler<ContextualToolBarEventArgs> ContextualToolBarInitializing;
        /// <summary>
        /// Handlers add their buttons to the list in the event arguments; with no subscriber the
        /// toolbar keeps whatever the arguments already contain.
        /// </summary>
        internal void FillContextualToolBar(object sender, ContextualToolBarEventArgs e)
        {
            if (ContextualToolBarInitializing != null)
            {
                ContextualToolBarInitializing(sender, e);
            }
        }

        private bool _showReportExplorer = true;
        /// <summary>
        /// Get, set indicator explorer print visible
        /// </summary>
        public bool ShowReportExplorer
        {
            get { return _showReportExplorer; }
            set { _showReportExplorer = value; }
        }

        // Variables privées
        private List<string> _reportNames;
        /// <summary>
        /// Récupère la liste des noms de fichiers complets des états à imprimer
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design",
            "CA1002:DoNotExposeGenericLists")]
        public List<string> ReportNames
        {
            get
            {
                // Created on first access and never null; callers fill this same list in place.
                if (_reportNames == null)
                {
                    _reportNames = new List<string>();
                }

                return _reportNames;
            }
        }

        #endregion

        #region Messages

        private MessageSettings _messageSettings;
        /// <summary>
        /// Récupère les réglages de message
        /// </summary>
        public MessageSettings MessageSettings
        {
            get
            {
                // Created on first access, so this property never returns null.
                if (_messageSettings == null)
                {
                    _messageSettings = new MessageSettings();
                }

                return _messageSettings;
            }
        }

        #endregion
    }
}
