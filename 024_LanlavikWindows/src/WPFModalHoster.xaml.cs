/*
 * Hosts a ucWaitDialog inside a WPF user control through its WinFormHoster element, and passes
 * position, status, maximum step, the cancel setting and cancel checks on to it. The displayMode
 * constructor builds the dialog, scales it by the current scale factor and arranges for the host
 * to be disposed when the control unloads. The parameterless constructor only runs
 * InitializeComponent. SetParentWindowHandle hands the dialog the handle of a WPF window and
 * relies on the dialog the displayMode constructor creates.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Interop;
using System.Windows.Markup;
using Lanlavik.Windows.Scaling;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Interaction logic for WPFModalHoster.xaml
    /// </summary>
    public partial class WPFModalHoster : UserControl
    {
        #region Fields

        /// <summary>
        /// Assigned only in the displayMode constructor, where the same object becomes
        /// WinFormHoster.Child.
        /// </summary>
        private ucWaitDialog _ucWait;

        /// <summary>
        /// Kept so that the Unloaded handler can remove the very delegate it was subscribed with.
        /// </summary>
        private RoutedEventHandler unLoadedEvent;

        #endregion Fields

        #region Properties

        public WaitDialogMode DisplayMode { get; set; }

        #endregion Properties

        #region Constructors

        public WPFModalHoster()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the parent handle
        /// </summary>
        /// <param name="parentWindow">Parent Window</param>
        internal void SetParentWindowHandle(Window parentWindow)
        {
            // This needs the displayMode constructor to have run, since _ucWait is null otherwise.
            // WindowInteropHelper gives the Win32 handle of the window, which is zero if the
            // window has no handle yet.
            _ucWait.ParentHandle = new WindowInteropHelper(parentWindow).Handle;
        }

        public WPFModalHoster(WaitDialogMode displayMode)
            : this()
        {
            DisplayMode = displayMode;
            _ucWait = new ucWaitDialog(DisplayMode);
            WinFormHoster.Child = _ucWait;
            // ScaleFactor is divided by 100 to give a ratio; for example 125 becomes 1.25.
            _ucWait.WaitScale = ScalingHelper.ScaleFactor / 100.0;
            unLoadedEvent = new RoutedEventHandler(WPFModalHoster_Unloaded);
            this.Unloaded += unLoadedEvent;
        }

        void WPFModalHoster_Unloaded(object sender, RoutedEventArgs e)
        {
            // Disposes WinFormHoster on unload; removing the handler afterwards means a second
            // Unloaded does not dispose it again.
            WinFormHoster.Dispose();
            this.Unloaded -= unLoadedEvent;
        }

        #region Propagation of subjacent methods and properties

        /// <summary>
        /// DialogBox Position
        /// </summary>
        public int Position
        {
            get
            {
                // These forwarding properties cast WinFormHoster.Child straight to ucWaitDialog,
                // so they throw if the child is missing or of another type, unlike DisableCancel.
                return ((ucWaitDialog)WinFormHoster.Child).Position;
            }
            set
            {
                ((ucWaitDialog)WinFormHoster.Child).Position = value;
            }
        }

        /// <summary>
        /// DialogBox Status
        /// </summary>
        public string Status
        {
            get
            {
                return ((ucWaitDialog)WinFormHoster.Child).Status;
            }
            set
            {
                ((ucWaitDialog)WinFormHoster.Child).Status = value;
            }
        }

        /// <summary>
        /// Maximum Step
        /// </summary>
        public int MaximumStep
        {
            get
            {
                return ((ucWaitDialog)WinFormHoster.Child).MaximumStep;
            }
            set
            {
                ((ucWaitDialog)WinFormHoster.Child).MaximumStep = value;
            }
        }

        /// <summary>
        /// Allow the user to cancel the current opration
        /// </summary>
        public bool IsCancelEnabled
        {
            get
            {
                return ((ucWaitDialog)WinFormHoster.Child).IsCancelEnabled;
            }

            set
            {
                ((ucWaitDialog)WinFormHoster.Child).IsCancelEnabled = value;
            }
        }

        /// <summary>
        /// Cancel current operation if Cancel requested
        /// </summary>
        public bool CheckCancel()
        {
            return ((ucWaitDialog)WinFormHoster.Child).CheckCancel();
        }

        public void DisableCancel()
        {
            // Uses 'as' with a null test, so with no ucWaitDialog child the call does nothing.
            ucWaitDialog child = WinFormHoster.Child as ucWaitDialog;
            if (child != null)
            {
                child.DisableCancel();
            }
        }
        #endregion Propagation of subjacent methods and properties

        #endregion Constructors
    }
}
