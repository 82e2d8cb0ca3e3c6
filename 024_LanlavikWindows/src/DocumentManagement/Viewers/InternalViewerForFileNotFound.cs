/*
 * A viewer with no toolbar buttons whose whole content is one centred, wrapping text block.
 * Opening a file fills it with a localised not-found message for that file name, and closing
 * clears it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    /// <summary>
    /// Fenêtre interne affichée à la place d'un fichier inexistant.
    /// </summary>
    public class InternalViewerForFileNotFound : InternalViewerBase
    {
        private readonly TextBlock _message = new TextBlock
        {
            TextWrapping = TextWrapping.Wrap,
            HorizontalAlignment = HorizontalAlignment.Center,
            VerticalAlignment = VerticalAlignment.Center
        };

        public InternalViewerForFileNotFound()
            : base(ViewerToolbarButtons.None)
        {
            Content = _message;
        }

        protected override void OpenFile(string newFileName)
        {
            // The file name is passed as the format argument of the resource string.
            _message.Text = FrameworkResources.Instance.GetString("DocumentManagement.Viewers.FileNotFound", newFileName);
        }

        protected override void CloseFile(string oldFileName)
        {
            _message.Text = null;
        }
    }
}
