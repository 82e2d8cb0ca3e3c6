// Stand-in for the Windows API Code Pack's common file dialogs (Microsoft.WindowsAPICodePack.Dialogs,
// Microsoft.WindowsAPICodePack.Shell.dll). The Vista shell dialog is not rebuilt: the platform is reported as not
// supporting it, so callers take their Windows Forms fallback; showing it anyway is refused.
using System;

namespace Microsoft.WindowsAPICodePack.Dialogs
{
    /// <summary>Result of a common dialog.</summary>
    public enum CommonFileDialogResult
    {
        None = 0,
        Ok = 1,
        Cancel = 2,
    }

    /// <summary>The shell's common file dialog.</summary>
    public abstract class CommonFileDialog : IDisposable
    {
        /// <summary>Whether the shell dialogs can be shown here: never, with this stand-in.</summary>
        public static bool IsPlatformSupported
        {
            get { return false; }
        }

        /// <summary>Title of the dialog.</summary>
        public string Title { get; set; }

        /// <summary>Folder shown first.</summary>
        public string InitialDirectory { get; set; }

        /// <summary>Whether the chosen path must exist.</summary>
        public bool EnsurePathExists { get; set; }

        /// <summary>The path chosen.</summary>
        public string FileName { get; protected set; }

        /// <summary>Refused: the shell dialog is not available (see <see cref="IsPlatformSupported"/>).</summary>
        public CommonFileDialogResult ShowDialog()
        {
            throw new PlatformNotSupportedException("The shell common file dialog is not available.");
        }

        /// <summary>Nothing to release.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>The shell's open dialog, also used to pick a folder.</summary>
    public class CommonOpenFileDialog : CommonFileDialog
    {
        /// <summary>Whether folders are picked instead of files.</summary>
        public bool IsFolderPicker { get; set; }

        /// <summary>Whether several items can be picked.</summary>
        public bool Multiselect { get; set; }
    }
}
