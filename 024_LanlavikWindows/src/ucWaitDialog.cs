using System;
using System.Drawing;
using System.Windows.Forms;

namespace Lanlavik.Windows
{
    /// <summary>
    /// The wait panel hosted by <see cref="WPFModalHoster"/>: a status line, a gauge (or a moving bar in the animated
    /// mode, none in the message mode) and a cancel button whose click is read back through <see cref="CheckCancel"/>.
    /// </summary>
    internal class ucWaitDialog : UserControl
    {
        private readonly Label _statusLabel;
        private readonly ProgressBar _progressBar;
        private readonly Button _cancelButton;
        private bool _cancelRequested;
        private double _waitScale = 1.0;

        public ucWaitDialog(WaitDialogMode displayMode)
        {
            _statusLabel = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40, TextAlign = ContentAlignment.MiddleLeft };
            _progressBar = new ProgressBar { Dock = DockStyle.Top, Height = 20, Minimum = 0, Maximum = 100 };
            _progressBar.Style = displayMode == WaitDialogMode.Animate ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
            _progressBar.Visible = displayMode != WaitDialogMode.Message;
            _cancelButton = new Button { Dock = DockStyle.Bottom, Text = "Annuler", Enabled = false };
            _cancelButton.Click += (sender, e) => _cancelRequested = true;

            Controls.Add(_cancelButton);
            Controls.Add(_progressBar);
            Controls.Add(_statusLabel);
        }

        /// <summary>The window the panel is shown over.</summary>
        public IntPtr ParentHandle { get; set; }

        /// <summary>The scale of the panel (1 for 100 %).</summary>
        public double WaitScale
        {
            get { return _waitScale; }
            set
            {
                if (value > 0 && value != _waitScale)
                {
                    Scale(new SizeF((float)(value / _waitScale), (float)(value / _waitScale)));
                    _waitScale = value;
                }
            }
        }

        /// <summary>The current step of the gauge, kept between 0 and <see cref="MaximumStep"/>.</summary>
        public int Position
        {
            get { return _progressBar.Value; }
            set { _progressBar.Value = Math.Max(_progressBar.Minimum, Math.Min(_progressBar.Maximum, value)); }
        }

        /// <summary>The line telling what is being done.</summary>
        public string Status
        {
            get { return _statusLabel.Text; }
            set { _statusLabel.Text = value; }
        }

        /// <summary>The number of steps of the gauge.</summary>
        public int MaximumStep
        {
            get { return _progressBar.Maximum; }
            set
            {
                _progressBar.Maximum = Math.Max(0, value);
                if (_progressBar.Value > _progressBar.Maximum)
                {
                    _progressBar.Value = _progressBar.Maximum;
                }
            }
        }

        /// <summary>Whether the user can ask to cancel.</summary>
        public bool IsCancelEnabled
        {
            get { return _cancelButton.Enabled; }
            set { _cancelButton.Enabled = value; }
        }

        /// <summary>
        /// True once the user asked to cancel; the clicks waiting in the message queue are read first.
        /// </summary>
        public bool CheckCancel()
        {
            if (_cancelButton.Enabled)
            {
                Application.DoEvents();
            }
            return _cancelRequested;
        }

        /// <summary>Refuses any further cancel request.</summary>
        public void DisableCancel()
        {
            _cancelButton.Enabled = false;
        }
    }
}
