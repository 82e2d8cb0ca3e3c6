using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik
{
    public interface IWaitService
    {
        //Methodes
        void Start(WaitOptions options, int maximumStep, string title, object firstStatus);
        /// <summary>
        /// This overload also takes the display mode. The other overload leaves the mode to the
        /// implementation.
        /// </summary>
        void Start(WaitDialogMode displayMode, WaitOptions options, int maximumStep, string title, object firstStatus);
        /// <summary>
        /// CA1716 is suppressed because Stop and Step match keywords in other .NET languages.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Stop")]
        void Stop();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Step")]
        void Progress(int step);
        void ProgressOne();
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Step")]
        void ProgressTo(int step);
        bool CheckCancel();
        void DisableCancel();

        //Propriétés
        object Status { get; set; }
        string Title { get; set; }
        int MaximumStep { get; }
        int Position { get; set; }
        WaitOptions Options { get; }
        int Deep { get; }
        bool Active { get; }

        void EnableWaitStatus();
        void DisableWaitStatus();
        void ShowWaitStatus();
    }

    /// <summary>
    /// Jauge is 0, so it is the default mode.
    /// </summary>
    public enum WaitDialogMode
    {
        Jauge = 0,
        Message = 1,
        Animate = 2,
        Indeterminate = Animate,
        /// <summary>La fenêtre d'attente tourne sur son propre thread (l'appelant garde le sien).</summary>
        DisplayOnSeparateThread = 3,
        /// <summary>Progress bar (callers' name of <see cref="Jauge"/>).</summary>
        Progress = Jauge,
        /// <summary>Animated display (callers' name of <see cref="Animate"/>).</summary>
        Display = Animate,
        /// <summary>Progress bar of a process the user may cancel (callers' name of <see cref="Jauge"/>).</summary>
        Cancellable = Jauge
    }

    /// <summary>
    /// Flags enum. None means no option, and later options must use distinct bits to combine with
    /// Cancelable.
    /// </summary>
    [Flags]
    public enum WaitOptions
    {
        None = 0,
        Cancelable = 1,
        Default = None,
        CanBeStopped = Cancelable,
        NoOption = None
    }
}
