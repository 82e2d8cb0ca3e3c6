using System;
using System.Windows.Controls;
using Lanlavik.Data;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    /// <summary>
    /// Fenêtre interne de visualisation hébergée par un <see cref="Viewer"/> : elle ouvre le fichier affecté à
    /// <see cref="FileName"/> et n'accepte que les boutons de barre d'outils qu'elle sait traiter.
    /// </summary>
    public abstract class InternalViewerBase : UserControl
    {
        private string _fileName;

        protected InternalViewerBase(ViewerToolbarButtons acceptButtons)
        {
            AcceptButtons = acceptButtons;
            BRStatus = new BusinessResult();
        }

        /// <summary>
        /// Raised with one-based page numbers.
        /// </summary>
        public event EventHandler<InternalViewerPageChangedEventArgs> PageChanged;

        public ViewerToolbarButtons AcceptButtons { get; private set; }

        /// <summary>
        /// Status of the viewer; the Viewer disables every button while it is not a success.
        /// </summary>
        public BusinessResult BRStatus { get; protected set; }

        public Viewer ParentViewer { get; set; }

        /// <summary>
        /// Setting a new name closes the file opened before, then opens the new one; null only closes.
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName == value)
                    return;

                string oldFileName = _fileName;
                _fileName = value;
                if (oldFileName != null)
                    CloseFile(oldFileName);
                if (value != null)
                    OpenFile(value);
            }
        }

        protected abstract void OpenFile(string newFileName);

        protected abstract void CloseFile(string oldFileName);

        protected void OnPageChanged(int currentPage, int totalPage)
        {
            var handler = PageChanged;
            if (handler != null)
                handler(this, new InternalViewerPageChangedEventArgs(currentPage, totalPage));
        }

        /// <summary>
        /// A viewer without pages has nothing to move to.
        /// </summary>
        public virtual void GotoPage(int page)
        {
        }

        public virtual void LoadBrowserPane()
        {
        }

        public virtual void UnloadBrowserPane()
        {
        }

        public virtual void Print(ViewerPrintMode mode)
        {
            throw new NotSupportedException(FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnhandledPrintMethod", mode));
        }

        public virtual void Rotate(ViewerRotateMode mode)
        {
            throw new NotSupportedException(FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnhandledRotateMethod", mode));
        }

        public virtual void Zoom(ViewerZoomMode mode)
        {
            throw new NotSupportedException(FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnhandledZoomMethod", mode));
        }

        public virtual void Save()
        {
            throw new NotSupportedException();
        }
    }
}
