using System.Windows;

namespace Lanlavik.Windows.Host
{
    /// <summary>
    /// Wait service of the user interface: nested waits (<see cref="Deep"/>) share one wait window showing the
    /// title, status and progress, opened by the first Start and closed by the last Stop.
    /// </summary>
    public class WaitService : IWaitService
    {
        private Window _window;
        private WPFModalHoster _hoster;
        private object _status;
        private string _title;
        private int _maximumStep;
        private int _position;
        private bool _waitStatusEnabled = true;

        /// <summary>The status shown.</summary>
        public object Status
        {
            get { return _status; }
            set
            {
                _status = value;
                if (_hoster != null && _waitStatusEnabled)
                {
                    _hoster.Status = value == null ? null : value.ToString();
                }
            }
        }

        /// <summary>The title of the wait window.</summary>
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                if (_window != null)
                {
                    _window.Title = value;
                }
            }
        }

        /// <summary>The number of steps of the wait.</summary>
        public int MaximumStep
        {
            get { return _maximumStep; }
        }

        /// <summary>The current step.</summary>
        public int Position
        {
            get { return _position; }
            set
            {
                _position = value;
                if (_hoster != null)
                {
                    _hoster.Position = value;
                }
            }
        }

        /// <summary>The options of the wait.</summary>
        public WaitOptions Options { get; private set; }

        /// <summary>How many waits are nested.</summary>
        public int Deep { get; private set; }

        /// <summary>Whether a wait runs.</summary>
        public bool Active
        {
            get { return Deep > 0; }
        }

        /// <summary>Starts a wait with a gauge.</summary>
        public void Start(WaitOptions options, int maximumStep, string title, object firstStatus)
        {
            Start(WaitDialogMode.Jauge, options, maximumStep, title, firstStatus);
        }

        /// <summary>Starts a wait; a nested wait keeps the window of the first one.</summary>
        public void Start(WaitDialogMode displayMode, WaitOptions options, int maximumStep, string title, object firstStatus)
        {
            Deep++;
            if (Deep == 1)
            {
                Options = options;
                _hoster = new WPFModalHoster(displayMode);
                _window = new Window
                {
                    Content = _hoster,
                    SizeToContent = SizeToContent.WidthAndHeight,
                    ResizeMode = ResizeMode.NoResize,
                    WindowStartupLocation = WindowStartupLocation.CenterOwner,
                    ShowInTaskbar = false,
                };
                Window owner = Application.Current == null ? null : Application.Current.MainWindow;
                if (owner != null && owner.IsVisible)
                {
                    _window.Owner = owner;
                }
                _hoster.IsCancelEnabled = (options & WaitOptions.Cancelable) == WaitOptions.Cancelable;
                _window.Show();
            }
            _maximumStep = maximumStep;
            if (_hoster != null)
            {
                _hoster.MaximumStep = maximumStep;
            }
            Position = 0;
            Title = title;
            Status = firstStatus;
        }

        /// <summary>Ends a wait; the last one closes the window.</summary>
        public void Stop()
        {
            if (Deep == 0)
            {
                return;
            }
            Deep--;
            if (Deep == 0 && _window != null)
            {
                _window.Close();
                _window = null;
                _hoster = null;
                Options = WaitOptions.None;
            }
        }

        /// <summary>Moves forward by some steps.</summary>
        public void Progress(int step)
        {
            Position = _position + step;
        }

        /// <summary>Moves forward by one step.</summary>
        public void ProgressOne()
        {
            Progress(1);
        }

        /// <summary>Moves to a step.</summary>
        public void ProgressTo(int step)
        {
            Position = step;
        }

        /// <summary>Whether the user asked to cancel.</summary>
        public bool CheckCancel()
        {
            return _hoster != null && _hoster.CheckCancel();
        }

        /// <summary>Forbids the cancelling.</summary>
        public void DisableCancel()
        {
            if (_hoster != null)
            {
                _hoster.DisableCancel();
            }
        }

        /// <summary>Shows the status changes again.</summary>
        public void EnableWaitStatus()
        {
            _waitStatusEnabled = true;
        }

        /// <summary>Stops showing the status changes.</summary>
        public void DisableWaitStatus()
        {
            _waitStatusEnabled = false;
        }

        /// <summary>Shows the current status now.</summary>
        public void ShowWaitStatus()
        {
            if (_hoster != null)
            {
                _hoster.Status = _status == null ? null : _status.ToString();
            }
        }
    }
}
