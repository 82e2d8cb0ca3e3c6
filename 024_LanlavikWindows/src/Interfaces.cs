/*
 * Declares the service contracts the windows layer uses for dialogs, file choice, the main window,
 * UI contexts and waiting, plus internal interfaces for forms and data-context access. Callers
 * show message boxes through IDialogBoxService and choose files or folders through
 * IFileDialogService, whose results come back wrapped in BusinessResult. The internal interfaces
 * let this assembly reach an inner form, a data context or a wait-service setter without knowing a
 * concrete type.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.Windows
{
    internal interface IContainerForm
    {
        UIFormBase InnerForm { get; }
    }

    public interface IDialogBoxService
    {
        /// <summary>
        /// Most methods take a string that is either the message itself or a resource id. Overloads
        /// add the button set, the default button and params arguments, and every overload that
        /// takes a MessageBoxButton returns the MessageBoxResult chosen.
        /// </summary>
        MessageBoxResult Confirm(string messageOrResourceId);

        MessageBoxResult Confirm(string messageOrResourceId, params object[] args);

        MessageBoxResult ShowApplyUpdates();

        MessageBoxResult ShowApplyUpdates(string messageOrResourceId);

        MessageBoxResult ShowDeletingWarning();

        MessageBoxResult ShowDeletingWarning(string messageOrResourceId);

        MessageBoxResult ShowCancelingWarning();

        MessageBoxResult ShowCancelingWarning(string messageOrResourceId);

        void ShowSaved();

        void Warning(string messageOrResourceId);

        void Warning(string messageOrResourceId, params object[] args);

        MessageBoxResult Warning(string message, MessageBoxButton button);

        MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton);

        MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, params object[] args);

        MessageBoxResult Warning(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args);

        /// <summary>
        /// ErrorDispatched and WarningDispatched take only the text and return nothing, unlike
        /// Error and Warning with a button set, which return the result.
        /// </summary>
        void ErrorDispatched(string messageOrResourceId);

        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Error")]
        MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, params object[] args);

        MessageBoxResult Error(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args);

        void WarningDispatched(string messageOrResourceId);

        MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button);

        MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, params object[] args);

        MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton);

        MessageBoxResult ShowMessage(string messageOrResourceId, MessageBoxButton button, MessageBoxResult defaultButton, params object[] args);

        /// <summary>
        /// Overloads taking DialogButtonDescription collections return
        /// Lanlavik.Windows.DialogResult, not MessageBoxResult, which makes Custom1 to Custom3
        /// reachable.
        /// </summary>
        DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons);

        DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton);

        DialogResult ShowMessage(string messageOrResourceId, ICollection<DialogButtonDescription> buttons, DialogResult defaultButton, params object[] args);

        void ShowCriticalError(string exceptionMessage);

        void ShowInformation(string messageOrResourceId);

        void ShowInformation(string messageOrResourceId, params object[] args);
    }

    public interface IFileDialogService
    {
        /// <summary>
        /// Each method wraps its outcome in a BusinessResult. SelectAndCopyFile returns a
        /// dictionary of FileInfo to FileInfo, SelectFile returns the chosen paths and SelectFolder
        /// returns a DirectoryInfo. The multiselect flag allows more than one file to be chosen.
        /// </summary>
        BusinessResult<IDictionary<FileInfo, FileInfo>> SelectAndCopyFile(string destDirectory, string initialDirectory, bool multiselect, string titleResourceId, string filter);

        BusinessResult<IEnumerable<string>> SelectFile(string initialDirectory, bool multiselect, string titleResourceId, string filter);

        BusinessResult<DirectoryInfo> SelectFolder(string initialDirectory, string titleRessourceId);
    }

    public interface IMainWindowApplication
    {
        bool IsUseAutomationPeer { get; }
    }

    public interface IUIContext
    {
        IUIContext Clone();

        void Freeze();

        bool IsFrozen { get; }
    }

    public interface IWaitControllerAsync
    {
        bool IsActive { get; }

        /// <summary>
        /// IsCanceled can be set while IsActive is read-only, so a caller can flag cancellation
        /// through this interface but cannot change whether the controller is active.
        /// </summary>
        bool IsCanceled { get; set; }
    }

    internal interface IWaitServiceProvider
    {
        /// <summary>
        /// A write-only property: implementers are handed an IWaitService but expose no getter for
        /// it.
        /// </summary>
        IWaitService WaitProgressService { set; }
    }

    internal interface IWithDataContextDependencyObject
    {
        object DataContext { get; }
    }
}
