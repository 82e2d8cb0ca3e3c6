using System.IO;
using System.Windows.Controls;

namespace Lanlavik.Windows.DocumentManagement.Viewers
{
    /// <summary>
    /// Fenêtre interne de visualisation des fichiers texte (journaux).
    /// </summary>
    public class InternalViewerForText : InternalViewerBase
    {
        private readonly TextBox _textBox = new TextBox
        {
            IsReadOnly = true,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        public InternalViewerForText()
            : base(ViewerToolbarButtons.None)
        {
            Content = _textBox;
        }

        protected override void OpenFile(string newFileName)
        {
            // A log may still be open for writing by its owner, so it is read with write sharing.
            using (var stream = new FileStream(newFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = new StreamReader(stream))
            {
                _textBox.Text = reader.ReadToEnd();
            }
        }

        protected override void CloseFile(string oldFileName)
        {
            _textBox.Text = null;
        }
    }
}
