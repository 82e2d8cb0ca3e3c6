// Stand-in for the Windows API Code Pack's common file dialogs (Microsoft.WindowsAPICodePack.Dialogs,
// Microsoft.WindowsAPICodePack.Shell.dll). The Vista shell dialog is not rebuilt: the platform is reported as not
// supporting it, so callers take their Windows Forms fallback; showing it anyway is refused.
using System;
using System.Collections.ObjectModel;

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

        /// <summary>The file types offered.</summary>
        public Collection<CommonFileDialogFilter> Filters { get; } = new Collection<CommonFileDialogFilter>();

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

    /// <summary>The shell's save dialog.</summary>
    public class CommonSaveFileDialog : CommonFileDialog
    {
        /// <summary>Whether the folder browser is shown.</summary>
        public bool IsExpandedMode { get; set; }

        /// <summary>Whether replacing an existing file is confirmed.</summary>
        public bool OverwritePrompt { get; set; }

        /// <summary>Whether the default extension is always appended.</summary>
        public bool AlwaysAppendDefaultExtension { get; set; }

        /// <summary>Extension appended to a name typed without one.</summary>
        public string DefaultExtension { get; set; }

        /// <summary>Name offered first.</summary>
        public string DefaultFileName { get; set; }
    }

    /// <summary>A file type offered by a dialog: its name and its extensions (e.g. "*.exe").</summary>
    public class CommonFileDialogFilter
    {
        public CommonFileDialogFilter(string displayName, string extensionList)
        {
            DisplayName = displayName;
            ExtensionList = extensionList;
        }

        /// <summary>Name of the file type.</summary>
        public string DisplayName { get; private set; }

        /// <summary>Its extensions.</summary>
        public string ExtensionList { get; private set; }
    }
}
