using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Lanlavik.Data
{
    /// <summary>
    /// Drives a wizard: the current step, the steps gone through (for Previous), and the
    /// Next / Previous / Finish / Cancel commands whose rules are given by the handlers of its events.
    /// </summary>
    public class WizardManager : INotifyPropertyChanged
    {
        private readonly Stack<WizardStep> _history = new Stack<WizardStep>();
        private WizardStep _currentStep;
        private bool _currentInHistory;

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<ValueChangedEventArgs> StepChanged;

        public event EventHandler NextExecuted;

        public event EventHandler<WizardFinishEventArgs> FinishExecuted;

        public event EventHandler<WizardFinishEventArgs> CancelExecuted;

        public event EventHandler<WizardCanExecuteEventArgs> CanNextExecute;

        public event EventHandler<WizardCanExecuteEventArgs> CanPreviousExecute;

        public event EventHandler<WizardCanExecuteEventArgs> CanFinishExecute;

        public event EventHandler<WizardCanExecuteEventArgs> CanCancelExecute;

        /// <summary>
        /// The control showing this wizard; set by the control when the manager is given to it.
        /// </summary>
        public IWizardControl WizardControl { get; set; }

        /// <summary>
        /// The step shown; null until the first GotoStep.
        /// </summary>
        public WizardStep CurrentStep
        {
            get { return _currentStep; }
            private set
            {
                _currentStep = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("CurrentStep"));
                }
                if (WizardControl != null)
                {
                    WizardControl.RefreshVisual();
                }
            }
        }

        /// <summary>
        /// True once <see cref="Stop"/> has been called.
        /// </summary>
        public bool IsStopped { get; private set; }

        public bool AllowNext
        {
            get { return IsStopped == false && AskCanExecute(CanNextExecute); }
        }

        /// <summary>
        /// Previous needs a step to go back to.
        /// </summary>
        public bool AllowPrevious
        {
            get { return IsStopped == false && _history.Count > 0 && AskCanExecute(CanPreviousExecute); }
        }

        public bool AllowFinish
        {
            get { return IsStopped == false && AskCanExecute(CanFinishExecute); }
        }

        public bool AllowCancel
        {
            get { return IsStopped == false && AskCanExecute(CanCancelExecute); }
        }

        private bool AskCanExecute(EventHandler<WizardCanExecuteEventArgs> handler)
        {
            var e = new WizardCanExecuteEventArgs();
            if (handler != null)
            {
                handler(this, e);
            }
            return e.CanExecute;
        }

        /// <summary>
        /// Shows the step of this id, remembering the step left for Previous.
        /// </summary>
        public void GotoStep(WizardStepId stepId)
        {
            GotoStep(stepId, true);
        }

        /// <summary>
        /// Shows the step of this id; Previous comes back to it only when
        /// <paramref name="addToHistory"/> is true (the wait step is not).
        /// </summary>
        public void GotoStep(WizardStepId stepId, bool addToHistory)
        {
            GotoStep(new WizardStep() { Id = stepId }, addToHistory);
        }

        public void GotoStep(WizardStep step)
        {
            GotoStep(step, true);
        }

        private void GotoStep(WizardStep step, bool addToHistory)
        {
            if (_currentStep != null && _currentInHistory)
            {
                _history.Push(_currentStep);
            }
            _currentInHistory = addToHistory;
            CurrentStep = step;
        }

        /// <summary>
        /// The handlers of NextExecuted choose the next step.
        /// </summary>
        public void Next()
        {
            if (AllowNext && NextExecuted != null)
            {
                NextExecuted(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Goes back to the step shown before the current one.
        /// </summary>
        public void Previous()
        {
            if (AllowPrevious)
            {
                _currentInHistory = true;
                CurrentStep = _history.Pop();
            }
        }

        /// <summary>
        /// Stops the wizard when a FinishExecuted handler reports success.
        /// </summary>
        public void Finish()
        {
            if (AllowFinish && Raise(FinishExecuted))
            {
                Stop();
            }
        }

        /// <summary>
        /// Stops the wizard when a CancelExecuted handler reports success.
        /// </summary>
        /// <param name="checkAllowCancel">false when the caller has already checked <see cref="AllowCancel"/>.</param>
        public void Cancel(bool checkAllowCancel = true)
        {
            if ((checkAllowCancel == false || AllowCancel) && Raise(CancelExecuted))
            {
                Stop();
            }
        }

        private bool Raise(EventHandler<WizardFinishEventArgs> handler)
        {
            var e = new WizardFinishEventArgs();
            if (handler != null)
            {
                handler(this, e);
            }
            return e.Success;
        }

        /// <summary>
        /// Ends the wizard: its control is marked finished, which raises the control's Finished event.
        /// </summary>
        public void Stop()
        {
            IsStopped = true;
            if (WizardControl != null)
            {
                WizardControl.IsFinished = true;
            }
        }

        /// <summary>
        /// Called by the control once the page of the new step is shown.
        /// </summary>
        public void RaiseStepChanged(ValueChangedEventArgs e)
        {
            if (StepChanged != null)
            {
                StepChanged(this, e);
            }
        }
    }
}
