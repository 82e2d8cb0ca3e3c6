using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Xps.Packaging;
using Lanlavik.Rights;
using Microsoft.Win32;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
	/// <summary>
    /// Fenêtre interne de visualisation des documents XPS
    /// </summary>
#pragma warning disable 1591
    public partial class InternalViewerForXps : InternalViewerBase
#pragma warning restore 1591
    {
        private XpsDocument _xpsDocument;

        #region Ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalViewerForXps"/> class.
        /// </summary>
        public InternalViewerForXps()
            : base(ViewerToolbarButtons.XpsButtons)
        {
            InitializeComponent();
            // This is subscribed after InitializeComponent because xNativeViewer only exists once
            // the XAML is loaded.
            xNativeViewer.PageViewsChanged += NativeViewer_PageViewsChanged;
        }

        #endregion

        #region Events

        private void NativeViewer_PageViewsChanged(object sender, EventArgs e)
        {
            var documentViewer = (DocumentViewer)sender;
            var currentPageNum = 1;
            // DocumentViewer reports zero pages when no document is loaded, so the count is raised
            // to 1 and listeners never see a total of zero. An empty viewer therefore reports page
            // 1 of 1.
            var nbPages = documentViewer.PageCount > 0 ? documentViewer.PageCount : 1;
            // With no page views, such as after the document is cleared, the current page stays at
            // 1.
            if (documentViewer.PageViews.Count > 0)
            {
                var firstPv = documentViewer.PageViews[0];
                // PageNumber is zero-based while OnPageChanged takes one-based numbers: a first
                // visible page view with PageNumber 0 reports page 1.
                currentPageNum = firstPv.PageNumber + 1;
            }
            OnPageChanged(currentPageNum, nbPages);
        }

        #endregion

        #region Méthodes protégées

        /// <summary>
        /// Ouvre le fichier à visualiser dans la fenêtre interne
        /// </summary>
        /// <param name="fileName">Le nom et le chemin du fichier à ouvrir</param>
        protected virtual void InitializeDocument(string fileName)
        {
            _xpsDocument = new XpsDocument(fileName, FileAccess.Read);
            xNativeViewer.Document = _xpsDocument.GetFixedDocumentSequence();
        }

        /// <summary>
        /// Allows to open the file
        /// </summary>
        /// <param name="newFileName">The new file name to open.</param>
        protected override void OpenFile(string newFileName)
        {
            InitializeDocument(newFileName);
        }

        /// <summary>
        /// Allows to close the file
        /// </summary>
        /// <param name="oldFileName">The old file name to close.</param>
        protected override void CloseFile(string oldFileName)
        {
            xNativeViewer.Document = null;
            if (_xpsDocument != null)
            {
                _xpsDocument.Close();
                _xpsDocument = null;
            }
        }

        /// <summary>
        /// Goes to the specified page
        /// </summary>
        /// <param name="page">The page to go to</param>
        public override void GotoPage(int page)
        {
            xNativeViewer.GoToPage(page);
        }

        /// <summary>
        /// Allows to print the current opened file
        /// </summary>
        /// <param name="mode">The print mode.</param>
        public override void Print(ViewerPrintMode mode)
        {
            switch (mode)
            {
                // Only whole-document printing is done by the native viewer; every other mode
                // falls back to the base behaviour.
                case ViewerPrintMode.AllPages:
                    xNativeViewer.Print();
                    break;
                default:
                    base.Print(mode);
                    break;
            }
        }

        /// <summary>
        /// Allows to zoom in or out the current opened file
        /// </summary>
        /// <param name="mode">The zoom mode.</param>
        public override void Zoom(ViewerZoomMode mode)
        {
            switch (mode)
            {
                case ViewerZoomMode.Fit:
                    xNativeViewer.FitToMaxPagesAcross();
                    break;
                case ViewerZoomMode.FullWidth:
                    xNativeViewer.FitToWidth();
                    break;
                case ViewerZoomMode.In:
                    xNativeViewer.IncreaseZoom();
                    break;
                case ViewerZoomMode.Out:
                    xNativeViewer.DecreaseZoom();
                    break;
                case ViewerZoomMode.RealWidth:
                    // Zoom is a percentage, so 100 shows the pages at their actual size.
                    xNativeViewer.Zoom = 100;
                    break;
                default:
                    base.Zoom(mode);
                    break;
            }
        }

        #endregion
    }
}
