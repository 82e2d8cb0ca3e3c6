/*
 * Enumerations for the application render mode, dialog answers and message kinds, format-state
 * options and the resource source.
 */
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Windows
{
    public enum ApplicationRenderMode
    {
        Default = 0,
        Software = 1,
        Auto = 2,
    }

    /// <summary>
    /// Yes (0) through Custom3 (7) are distinct values, and None (4) and Undefined (8) are
    /// different answers.
    /// </summary>
    public enum DialogResult
    {
        Yes = 0,
        No = 1,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "OK")]
        OK = 2,
        Cancel = 3,
        None = 4,
        Custom1 = 5,
        Custom2 = 6,
        Custom3 = 7,
        /// <summary>
        /// No answer (a dialog closed by a cancelled close).
        /// </summary>
        Undefined = 8,
        /// <summary>
        /// Ok and Positive are further names for 2, so a switch may list only one of OK, Ok,
        /// Positive and Validate.
        /// </summary>
        Ok = OK,
        Positive = OK,
        /// <summary>
        /// A dialog validated by its OK button (the dialog host answers OK).
        /// </summary>
        Validate = OK,
    }

    /// <summary>
    /// The member names match the IDialogBoxService methods Warning, Error, Confirm and
    /// ShowApplyUpdates through ShowInformation.
    /// </summary>
    public enum DialoxBoxEventType
    {
        Warning = 0,
        Error = 1,
        Confirm = 2,
        ShowApplyUpdates = 3,
        ShowDeletingWarning = 4,
        ShowCancelingWarning = 5,
        ShowSaved = 6,
        ShowMessage = 7,
        ShowCriticalError = 8,
        ShowInformation = 9,
    }

    public enum FormatStateMode
    {
        Persist = 0,
        None = 1,
        NotInheriting = 2,
        NotShared = 3,
    }

    public enum FormatStateRefreshLevel
    {
        RefreshWithReLoadFormat = 0,
        RefreshWithOutReLoadFormat = 1,
    }

    public enum FormatStateSaveMode
    {
        Standard = 0,
        Systematic = 1,
    }

    public enum ResourcesSource
    {
        Framework = 0,
        Application = 1,
        /// <summary>
        /// FrameworkResources and ApplicationResources alias 0 and 1.
        /// </summary>
        FrameworkResources = Framework,
        ApplicationResources = Application,
    }

    public enum VisualRenderMode
    {
        Normal = 0,
        Light = 1,
    }
}
