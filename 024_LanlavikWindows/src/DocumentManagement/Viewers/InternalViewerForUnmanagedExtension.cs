/*
 * A viewer with no toolbar buttons that shows, in one centred wrapping text block, a localised
 * message naming the extension of the opened file. The text is emptied when the file is closed.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    /// <summary>
    /// Fenêtre interne affichée pour un type de fichier qu'aucune autre fenêtre ne sait visualiser.
    /// </summary>
    public class InternalViewerForUnmanagedExtension : InternalViewerBase
    {
        private readonly TextBlock _message = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };

        public InternalViewerForUnmanagedExtension()
            : base(ViewerToolbarButtons.None)
        {
            Content = _message;
        }

        protected override void OpenFile(string newFileName)
        {
            // Path.GetExtension keeps the leading dot, so "scan.xyz" gives ".xyz", and a name
            // without an extension gives an empty string.
            _message.Text = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.UnmanagedExtension", Path.GetExtension(newFileName));
        }

        protected override void CloseFile(string oldFileName)
        {
            _message.Text = null;
        }
    }
}
