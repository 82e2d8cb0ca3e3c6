/*
 * Shows a modal progress dialog for a backup generation or a restore and polls a subscriber for
 * the process state until it ends. Launch builds the initial status from the context, starts the
 * progress control and a half-second timer, then shows the dialog. Each tick raises RequestState,
 * pushes the returned status to the control and, once the status is null or terminal, shows any
 * business violations and swaps the host button to Close. The Cancel button raises RequestCancel.
 * Closing is vetoed while the shared status is still running; otherwise BeforeClose stops and
 * releases the timer and the context.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Globalization;
using System.ComponentModel;
using System.ServiceModel;

using Lanlavik.Windows;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;
using Lanlavik.Windows.Host;
using Lanlavik.ComponentModel;
using Lanlavik.Data.Process;
using Lanlavik.Data.Internal;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Data.Backup;

namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Progression d'un processus de restauration ou de sauvegarde en mode visuel
    /// </summary>
    public partial class ProgressForm : UIFormBase, IBackupProcessMonitor
    {
        #region " Fields "

        /// <summary>
        /// Status shared by the timer tick, the cancel handler and the Closing handler; null or a
        /// terminal state means the dialog is allowed to close.
        /// </summary>
        private ProcessStatus _processStatus;
        private BackupContextMonitor _context;
        /// <summary>
        /// Polling timer created by Launch and stopped either when the process ends without
        /// AutoClose or in BeforeClose.
        /// </summary>
        private DispatcherTimer _dispatcher;
        /// <summary>
        /// Makes the service configuration sync run on the first tick only, once per Launch.
        /// </summary>
        private bool _firstCall;

        #endregion

        #region " Events "

        /// <summary>
        /// Evenement lancé lors de la demande d'état du processus métier en cours
        /// </summary>
        public event EventHandler<ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor>> RequestState;
 
        /// <summary>
        /// Evenement lancé lors de la demande d'annulation du processus métier en cours
        /// </summary>
        public event EventHandler<ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor>> RequestCancel;
 

        #endregion

        #region " Public method "

        /// <summary>
        /// Method used to start the editor according to selected type of execution
        /// </summary>
        /// <param name="context"></param>
        public ProcessStatus Launch(BackupContextMonitor context)
        {
            // A null context is rejected before any field is touched, so no earlier state is
            // overwritten.
            if (context == null)
            {
                throw new PackageException(string.Empty);
            }

            _context = context;
            _processStatus = null;

            object args = null;

            // Only Generate and Restore are handled; for any other type the status and args stay
            // null, and the first tick treats the process as already finished.
            if (_context.Type == BackupContextMonitorType.Generate)
            {
                _processStatus = new ProcessStatus() { IdProcess = _context.GenArgs.ContainerRootDescription.Id.Value, };
                Title = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProgressGenerateTitle", CultureInfo.CurrentUICulture);
                args = _context.GenArgs;

                if (context.GenArgs.ContainerRootDescription is BackupDescription backup)
                {
                    // AutoClose is set only for a BackupDescription root; any other generation
                    // keeps the current AutoClose value and restores never change it.
                    AutoClose = backup.TriggerType == BackupTriggerType.Automatic;
                }
            }
            else if (_context.Type == BackupContextMonitorType.Restore)
            {
                _processStatus = new ProcessStatus() { IdProcess = _context.RestArgs.IdProcess.Value, };
                Title = FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProgressRestoreTitle", CultureInfo.CurrentUICulture);
                args = _context.RestArgs;
            }

            // lancement du traitement
            xProgression.Start(WaitDialogMode.Cancellable, WaitOptions.NoOption, int.MaxValue, string.Empty, args);
            // Reset before the timer exists so the first tick of this run performs the
            // configuration sync.
            _firstCall = true;

            // 5,000,000 ticks of 100 ns is 0.5 s; this DispatcherTimer constructor starts the
            // timer at once on the current thread's dispatcher, so ticks run on the UI thread
            // while the dialog is shown.
            _dispatcher = new DispatcherTimer(new TimeSpan(5000000), DispatcherPriority.Send, DispatcherTimer_Command, Dispatcher.CurrentDispatcher);

            ShowDialog(DialogHostButton.Cancel);

            // Returns whatever the tick or cancel handlers last stored in the shared status field.
            return _processStatus;
        }

        #endregion

        #region " Private method "

        /// <summary>
        /// Méthode invoquée lors de la demande d'état du processus en cours
        /// </summary>
        /// <returns></returns>
        private ProcessStatus OnRequestState()
        {
            // Without a subscriber the result is null, which the tick reads as the end of the
            // process.
            if (this.RequestState != null)
            {
                ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor> e = new ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor>();
                e.Context = _context;
                e.CurrentValue = _processStatus;
                // The handler can replace CurrentValue with a refreshed status; that replacement
                // is what gets returned.
                this.RequestState(this, e);
                // A failed business result on the shared context discards the handler's value and
                // yields null, ending the polling.
                if (e.Context.BusinessResult.IsSuccess)
                {
                    return e.CurrentValue;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Méthode invoquée lors de la demande d'annulation du processus en cours
        /// </summary>
        /// <returns></returns>
        private ProcessStatus OnRequestCancel()
        {
            if (this.RequestCancel != null)
            {
                ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor> e = new ProcessMonitorRequestEventArgs<ProcessStatus, BackupContextMonitor>();
                e.Context = _context;
                e.CurrentValue = _processStatus;
                this.RequestCancel(this, e);
                // Same rule as the state request; a null here makes the Cancel click close the
                // form directly.
                if (e.Context.BusinessResult.IsSuccess)
                {
                    return e.CurrentValue;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Méthode invoquée lors du declenchement du chronometrage
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DispatcherTimer_Command(object sender, EventArgs e)
        {
            if (_firstCall)
            {
                ServiceProvider.Instance.ChangeConfigWithCurrentConfigOfMainSingleton();
            }
            _firstCall = false;
            // Overwrites the shared status, so the Closing veto always sees the latest polled
            // state.
            _processStatus = this.OnRequestState();

            xProgression.Status = _processStatus;
            xProgression.ProgressOne();

            // This terminal test matches the one in the Closing handler; if they diverge, the
            // dialog could stop polling yet refuse to close.
            if ((_processStatus == null) ||
                (_processStatus.State == WorkStateProcessus.Succeed) ||
                (_processStatus.State == WorkStateProcessus.Interruption) ||
                (_processStatus.State == WorkStateProcessus.Failure))
            {
                if (_context.BusinessResult.HasViolations())
                {
                    StringBuilder sb = new StringBuilder(FrameworkResources.Instance.GetStringByLanguage("Backup.Common.ProcessDetailsGenerateInError",
                                                                                                          CultureInfo.CurrentUICulture));

                    // The colon follows the title directly, and each message is followed by a
                    // newline, so two messages render as "title:msg1", newline, "msg2", newline.
                    sb.Append(":");
                    foreach (BusinessViolation violation in _context.BusinessResult.AllViolations())
                    {
                        // Empty messages are skipped, so a context with only blank violations
                        // shows just the title and colon.
                        if (!violation.Message.IsNullOrEmpty())
                        {
                            sb.AppendLine(violation.Message);
                        }
                    }

                    xProgression.Details = sb.ToString();
                }

                // When the form is not hosted in a DialogHost, the button set stays Cancel.
                if (DialogHostParent != null)
                {
                    this.DialogHostParent.DialogHostButton = DialogHostButton.Close;
                }

                if (this.AutoClose)
                {
                    // With AutoClose the bar and timer are not stopped here; they are stopped in
                    // BeforeClose, which the Closing handler runs once it accepts the close.
                    DialogResult = Lanlavik.Windows.DialogResult.OK;
                }
                else
                {
                    // arrêt de la barre de progression
                    xProgression.Stop();
                    // arrêt du dispatcher (timer) de rafraîchissement de l'état
                    _dispatcher.Stop();
                }
            }
        }

        /// <summary>
        /// Libérer les ressources
        /// </summary>
        protected void BeforeClose()
        {
            // arrêt de la barre de progression
            xProgression.Stop();
            // arrêt du dispatcher (timer) de rafraîchissement de l'état
            _dispatcher.Stop();
            // Runs only after the Closing handler has accepted the close.
            _dispatcher = null;
            _context = null;
        }

        #endregion

        #region " Constructor "

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressForm"/> class.
        /// </summary>
        public ProgressForm()
        {
            InitializeComponent();
            // The Closing handler is what prevents the window from closing while the process is
            // still running.
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ProgressForm_Closing);
            this.DialogButtonClick += new DialogHostButtonClickEventHandler(ProgressForm_DialogButtonClick);
            _processStatus = null;
            _dispatcher = null;
        }

        private void ProgressForm_DialogButtonClick(object sender, DialogHostButtonClickEventArgs e)
        {
            switch (e.Action)
            {
                case DialogHostFlags.Cancel:
                    // When the cancel request returns a status, the dialog stays open and the
                    // timer later detects the interrupted or finished state; a null result closes
                    // it immediately.
                    _processStatus = OnRequestCancel();
                    if (_processStatus == null)
                    {
                        Close();
                    }
                    e.Handled = true;
                    break;

                // Close is offered only after a tick has seen the process end, so the Closing veto
                // accepts it.
                case DialogHostFlags.Close:
                    Close();
                    e.Handled = true;
                    break;
            }
        }


        protected void ProgressForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((_processStatus == null) ||
                (_processStatus.State == WorkStateProcessus.Succeed) ||
                (_processStatus.State == WorkStateProcessus.Interruption) ||
                (_processStatus.State == WorkStateProcessus.Failure))
            {
                e.Cancel = false;
            }
            else
            {
                // Vetoing keeps the timer and context alive while the process is still running.
                e.Cancel = true;
            }

            if (!e.Cancel)
            {
                BeforeClose();
            }
        }

        #endregion

        #region " Properties "

        /// <summary>
        /// Récupère le dialoghost parent
        /// </summary>
        private DialogHost DialogHostParent
        {
            // Null when the form is not placed inside a DialogHost.
            get { return Parent as DialogHost; }
        }

        #endregion

        #region IProgressControl Membres

        /// <summary>
        /// Récupère ou définit si ce dialogue est en mode indeterminé
        /// </summary>
        public bool IsIndeterminated
        {
            get
            {
                // Forwards directly to the progress control, which holds the actual mode.
                return xProgression.IsIndeterminated;
            }
            set
            {
                xProgression.IsIndeterminated = value;
            }
        }

        /// <summary>
        /// Récupère ou définit la fermeture ou non du dialogue à la fin du processus
        /// </summary>
        public bool AutoClose { get; set; }

        /// <summary>
        /// Récupère ou définit le provider de données
        /// </summary>
        public IBackupDataProvider DataProvider
        {
            // The data provider lives on the progress control; the form only forwards it.
            get { return xProgression.DataProvider;  }
            set { xProgression.DataProvider = value;  }
        }

        #endregion
    }
}
