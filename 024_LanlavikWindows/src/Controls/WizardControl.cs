/*
 * Hosts a sequence of WizardPage items and drives them through a WizardManager, which is created
 * on first read of Manager when none was supplied. The Next, Previous, Cancel and Finish commands
 * are created lazily. Their CanExecute asks the manager for permission, and executing one calls
 * the matching manager method while _avoidRequerySuggested is set. Step transitions reported by
 * the templated PART_StepPresenter are forwarded to this control's internal events and to the
 * manager. When IsFinished turns true the control latches _isFinished and raises Finished, and a
 * nested service sends wait operations through a dedicated wait page.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Lanlavik.Windows.Input;
using System.Collections.Specialized;
using Lanlavik.Windows.Commands;
using Lanlavik.Data;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Pages is the XAML content property, so child elements written inside the control are added
    /// to the page collection.
    /// </summary>
    [ContentPropertyAttribute("Pages")]
    [TemplatePartAttribute(Name = "PART_StepPresenter", Type = typeof(WizardStepPresenter))]
    public class WizardControl : Control, IWizardControl
    {
        /// <summary>
        /// Reentrancy guard, set only while WizardHostClosing runs, so a close request raised again
        /// during Manager.Cancel(false) passes through untouched.
        /// </summary>
        bool _isWizardHostClosing;
        /// <summary>
        /// True only while OnCancelExecuted calls Manager.Cancel, so a Finished event raised during
        /// that call is flagged as canceled.
        /// </summary>
        bool _isInCancel;

        UIDelegateCommand _nextCommand;
        UIDelegateCommand _previousCommand;
        UIDelegateCommand _cancelCommand;
        /// <summary>
        /// Backing field of FinishCommand, created on first read like the other command fields.
        /// </summary>
        UIDelegateCommand _finishExecuted;

        WizardPageCollection _pages;

        /// <summary>
        /// Raised from OnStepChanging with the presenter's args passed on unchanged.
        /// </summary>
        internal event EventHandler<ValueChangingCancelEventArgs> StepChanging;
        internal event EventHandler<ValueChangedEventArgs> StepChanged;

        /// <summary>
        /// Set in OnApplyTemplate; stays null when the template has no WizardStepPresenter named
        /// PART_StepPresenter.
        /// </summary>
        WizardStepPresenter _stepPresenter;

        /// <summary>
        /// Latched copy of IsFinished: set to true in OnIsFinishedChanged and never reset here, it
        /// stops the Manager getter from building a new default manager once the wizard is done.
        /// </summary>
        bool _isFinished;

        // Static Initializations
        public static readonly DependencyProperty ManagerProperty = DependencyProperty.Register("Manager", typeof(WizardManager), typeof(WizardControl), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnManagerChanged)));
        /// <summary>
        /// Defaults to false; only a change to true has an effect in OnIsFinishedChanged.
        /// </summary>
        internal static readonly DependencyProperty IsFinishedProperty = DependencyProperty.Register("IsFinished", typeof(bool), typeof(WizardControl), new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsFinishedChanged)));

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the WizardControl class.
        /// </summary>
        public WizardControl()
        {
            // Reading Pages here creates the collection, so the handler is attached before any
            // XAML content is added.
            this.Pages.CollectionChanged += new NotifyCollectionChangedEventHandler(Pages_CollectionChanged);
            // Host lookup is deferred to Loaded, when the control sits in the visual tree and its
            // ancestors can be walked.
            this.Loaded += new RoutedEventHandler(WizardControl_Loaded);
            _avoidRequerySuggested = false;
        }

        void WizardControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts from the event source and climbs the visual tree until an element
            // implementing IWizardControlHost is found; host stays null if the root is reached
            // first.
            FrameworkElement element = e.Source as FrameworkElement;
            IWizardControlHost host = null;

            while (element != null)
            {
                host = element as IWizardControlHost;
                if (host != null)
                {
                    break;
                }

                // A parent that is not a FrameworkElement ends the walk as if the root had been
                // reached.
                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
            }

            if (host != null)
            {
                // Hooks the host's close lifecycle so closing can become a wizard cancel and the
                // cancel command can be unregistered afterward.
                host.Closing += new System.ComponentModel.CancelEventHandler(WizardHostClosing);
                host.Closed += new EventHandler(WizardHostClosed);
            }
        }

        private void WizardHostClosed(object sender, EventArgs e)
        {
            // Reading CancelCommand creates and registers it if it was never read, so there is
            // always a command to unregister.
            CommandSourceHelper.UnregisterCancelCommand(this.CancelCommand);
        }

        private void WizardHostClosing(object sender, CancelEventArgs e)
        {
            // Skips the logic when re-entered while an earlier closing handler is still running.
            if (_isWizardHostClosing == false)
            {
                _isWizardHostClosing = true;
                try
                {
                    // A finished wizard closes freely; an unfinished one is canceled when the
                    // manager allows it, otherwise the close is refused.
                    if (IsFinished == false)
                    {
                        // Semble naturel de pouvoir fermer un wizard avec X (ou Echap) s'il est en train de se faire, ici on décide de tout fermer
                        if (this.Manager.AllowCancel)
                        {
                            // Cancels the wizard before the host closes, using the overload with
                            // an argument rather than the parameterless Cancel used by the Cancel
                            // command.
                            this.Manager.Cancel(false);
                        }
                        else
                        {
                            // Vetoes the host close; the finally block still clears the guard.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                finally
                {
                    // Reset in finally so an exception from Manager.Cancel does not leave later
                    // close requests ignored.
                    _isWizardHostClosing = false;
                }
            }
        }
        /// <summary>
        /// Occurs when Pages Collection is changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Pages_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are handled; removed pages keep the resource context they were given.
            if (e.NewItems != null)
            {
                foreach (WizardPage wizardPage in e.NewItems)
                {
                    // S'il n'a pas de resourcecontext de propre, il est initialisé avec le resourcecontext du wizard si défini
                    if (wizardPage.ReadLocalValue(LocalizedResourceManager.ResourceContextProperty) == DependencyProperty.UnsetValue)
                    {
                        // Reprend la valeur passée en entrée
                        wizardPage.SetValue(LocalizedResourceManager.ResourceContextProperty, this.GetValue(LocalizedResourceManager.ResourceContextProperty));
                        // Reloads the page's localized strings so they follow the context just
                        // copied from the wizard.
                        LocalizedResourceManager.RefreshResourceStringFrom(wizardPage);
                    }
                }
            }
        }
        #endregion

        #region Commands

        /// <summary>
        /// Gets a UIDelegateCommand instance associated to the button Next of this wizard.
        /// Gives access to RegisterParameterProvider() method to declare a function called to get a parameter for this Command.
        /// </summary>
        public UIDelegateCommand NextCommand
        {
            get
            {
                if (_nextCommand == null)
                {
                    // The name and owner type identify the command; execution and availability go
                    // to the private handlers below.
                    _nextCommand = new UIDelegateCommand("Next", typeof(WizardControl), OnNextExecuted, OnNextCanExecute);
                }
                return _nextCommand;
            }
        }

        private bool OnNextCanExecute(object parameter)
        {
            // With no manager the command stays enabled, and executing it does nothing.
            return ((this.Manager == null) || this.Manager.AllowNext);
        }

        /// <summary>
        /// Set for the duration of each command's manager call so RefreshVisual skips
        /// CommandManager.InvalidateRequerySuggested while the manager is still changing state.
        /// </summary>
        private bool _avoidRequerySuggested;

        private void OnNextExecuted(object parameter)
        {
            // Set before the manager call and cleared in finally, so an exception from Next cannot
            // leave requery suppressed.
            this._avoidRequerySuggested = true;
            try
            {
                if (this.Manager != null)
                {
                    this.Manager.Next();
                }
            }
            finally
            {
                this._avoidRequerySuggested = false;
            }
        }

        /// <summary>
        /// Gets a UIDelegateCommand instance associated to the button Previous of this wizard.
        /// Gives access to RegisterParameterProvider() method to declare a function called to get a parameter for
        /// this Command.
        /// </summary>
        public UIDelegateCommand PreviousCommand
        {
            get
            {
                if (_previousCommand == null)
                {
                    _previousCommand = new UIDelegateCommand("Previous", typeof(WizardControl), OnPreviousExecuted, OnPreviousCanExecute);
                }
                return _previousCommand;
            }
        }

        void OnPreviousExecuted(object parameter)
        {
            // Same suppression pattern as OnNextExecuted, around Manager.Previous.
            this._avoidRequerySuggested = true;
            try
            {
                if (this.Manager != null)
                {
                    this.Manager.Previous();
                }
            }
            finally
            {
                this._avoidRequerySuggested = false;
            }
        }

        private bool OnPreviousCanExecute(object parameter)
        {
            return ((this.Manager == null) || this.Manager.AllowPrevious);
        }

        /// <summary>
        /// Gets a UIDelegateCommand instance associated to the button Cancel of this wizard.
        /// Gives access to RegisterParameterProvider() method to declare a function called to get
        /// a parameter for this Command.
        /// </summary>
        public UIDelegateCommand CancelCommand
        {
            get
            {
                if (this._cancelCommand == null)
                {
                    // Registration happens only here, at creation, so every later read returns the
                    // same registered instance.
                    this._cancelCommand = new UIDelegateCommand("Cancel", typeof(WizardControl), OnCancelExecuted, OnCancelCanExecute);

                    // Register the command as the default cancel command for the topmost UIForm.
                    CommandSourceHelper.RegisterCancelCommand(this._cancelCommand);
                }
                return this._cancelCommand;
            }
        }

        private void OnCancelExecuted(object parameter)
        {
            // Sent even if WizardHostClosing is in execution as the cancel manager is sending only to his active flow.
            if (this.Manager != null)
            {
                // _isInCancel lets OnIsFinishedChanged mark a Finished event raised during this
                // call as canceled; both flags are reset in finally.
                this._isInCancel = true;
                this._avoidRequerySuggested = true;
                try
                {
                    this.Manager.Cancel();
                }
                finally
                {
                    this._isInCancel = false;
                    this._avoidRequerySuggested = false;
                }
            }
        }

        private bool OnCancelCanExecute(object parameter)
        {
            return ((this.Manager == null) || this.Manager.AllowCancel);
        }



        /// <summary>
        /// Gets a UIDelegateCommand instance associated to the button Finish of this wizard.
        /// Gives access to RegisterParameterProvider() method to declare a function called to get
        /// a parameter for this Command.
        /// </summary>
        public UIDelegateCommand FinishCommand
        {
            get
            {
                if (this._finishExecuted == null)
                {
                    // The field name differs from the property, but it holds the Finish command.
                    this._finishExecuted = new UIDelegateCommand("Finish", typeof(WizardControl), OnFinishExecuted, OnFinishCanExecute);
                }
                return this._finishExecuted;
            }
        }

        void OnFinishExecuted(object parameter)
        {
            if (this.Manager != null)
            {
                // Unlike Next and Previous, the suppression flag is set only when a manager
                // exists.
                this._avoidRequerySuggested = true;
                try
                {
                    this.Manager.Finish();
                }
                finally
                {
                    this._avoidRequerySuggested = false;
                }
            }
        }

        private bool OnFinishCanExecute(object parameter)
        {
            return ((this.Manager == null) || this.Manager.AllowFinish);
        }

        #endregion

        /// <summary>
        /// Exposes the collection of pages.
        /// </summary>
        public WizardPageCollection Pages
        {
            get
            {
                // XAML Limitation -> where built in the constructor, FindResource not available
                if (_pages == null)
                {
                    _pages = new WizardPageCollection();
                }
                return _pages;
            }
        }



        /// <summary>
        /// Manager of the wizard.
        /// </summary>
        public WizardManager Manager
        {
            // Note : généré automatiquement si pas défini en dehors
            get
            {
                // Reads the stored value directly; a null value on an unfinished wizard triggers
                // creation of the default manager.
                var manager = (WizardManager)this.GetValue(ManagerProperty);
                if (manager == null && _isFinished == false)
                {
                    // CreateDefaultManager stores the new manager in ManagerProperty, which runs
                    // OnManagerChanged and links it back to this control.
                    manager = this.CreateDefaultManager();

                    // The default manager starts at step index 0, the first page.
                    var wizardStart = new WizardStep() { Index = 0 };

                    // Goes through the Manager property, which now returns the stored default
                    // manager instead of building another.
                    Manager.GotoStep(wizardStart);
                }
                // Once the wizard is finished, a null stored value is returned as null instead of
                // being replaced.
                return manager;
            }
            set
            {
                this.SetValue(ManagerProperty, value);
            }
        }

        private static void OnManagerChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WizardControl wizard = sender as WizardControl;
            // Reading wizard.Manager returns the newly stored value, or builds a default one when
            // null was stored on an unfinished wizard.
            if (wizard != null && wizard.Manager != null)
            {
                // Gives the manager a back reference to this control.
                wizard.Manager.WizardControl = wizard;
            }
        }

        /// <summary>
        /// Cree un manager par defaut, utilisé en fallback quand la propriété Manager n'est pas initialisée
        /// </summary>
        private WizardManager CreateDefaultManager()
        {
            WizardManager defautManager = new WizardManager();
            // Only the default manager gets this handler, which supplies index-based paging
            // through Pages.
            defautManager.NextExecuted += new EventHandler(defautManager_NextExecuted);
            this.SetValue(ManagerProperty, defautManager);

            return defautManager;
        }

        /// <summary>
        /// Default manager will proceed Next when the Next command is executed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        private void defautManager_NextExecuted(object sender, EventArgs e)
        {
            // S'il n'y a plus de page, termine le manager
            int current = this.Manager.CurrentStep.Index + 1;
            // Example: with 3 pages and the current step at index 2, current becomes 3, which
            // reaches Pages.Count, so the manager is stopped; at index 0 it moves on to index 1.
            if (current >= this.Pages.Count)
            {
                this.Manager.Stop();
                return;
            }

            var nextWizardStep = new WizardStep() { Index = current };
            this.Manager.GotoStep(nextWizardStep);
        }


        /// <summary>
        /// Gets WizardPage corresponding to a step if exists.
        /// </summary>
        /// <param name="wizardStep">a WizardStep</param>
        /// <returns>The corresponding description</returns>
        internal WizardPage GetDescription(WizardStep wizardStep)
        {
            // Lookup order: the reserved wait step id maps to the shared wait page, any other
            // non-null id matches a page's StepId and may yield null, and only steps with a null
            // id fall back to their Index.
            if (wizardStep.Id == WizardStep.WaitStepId)
            {
                return this.WaitPage;
            }
            else if (wizardStep.Id != null)
            {
                return Pages.FirstOrDefault(p => p.StepId == wizardStep.Id);
            }

            // Index must lie between 0 and Pages.Count - 1; for example index 5 with 3 pages
            // returns null.
            if (wizardStep.Index >= 0 && wizardStep.Index < Pages.Count)
            {
                return Pages[wizardStep.Index];
            }

            return null;
        }

        #region IsFinished

        public bool IsFinished
        {
            get
            {
                return (bool)GetValue(IsFinishedProperty);
            }
            set
            {
                SetValue(IsFinishedProperty, value);
            }
        }

        private static void OnIsFinishedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WizardControl wizard = (WizardControl)sender;
            // Only the change to true acts; setting IsFinished back to false leaves _isFinished
            // latched.
            if (wizard.IsFinished)
            {
                wizard._isFinished = true;

                if (wizard.Finished != null)
                {
                    // Finished is invoked directly on its CLR subscribers; FinishedEvent only
                    // gives the args their routed event identity.
                    WizardFinishedRoutedEventArgs eventArgs = new WizardFinishedRoutedEventArgs(FinishedEvent);
                    // True when the finish came from OnCancelExecuted's call to Manager.Cancel,
                    // false for a normal finish or a cancel triggered by the host closing.
                    eventArgs.IsCanceled = wizard._isInCancel;
                    wizard.Finished(wizard, eventArgs);
                }
            }
        }

        #endregion

        #region Event Finished
        // Routed event identifier, registered with the bubbling routing strategy
        public static RoutedEvent FinishedEvent = EventManager.RegisterRoutedEvent("Finished", RoutingStrategy.Bubble, typeof(EventHandler<WizardFinishedRoutedEventArgs>), typeof(WizardControl));

        /// <summary>
        /// Plain CLR event, raised from OnIsFinishedChanged with this control as sender.
        /// </summary>
        public event EventHandler<WizardFinishedRoutedEventArgs> Finished;

        #endregion

        #region UI Template

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Looks the part up by name in the applied template; a missing or differently typed
            // part leaves step notifications unforwarded.
            _stepPresenter = this.Template.FindName("PART_StepPresenter", this) as WizardStepPresenter;

            if (_stepPresenter != null)
            {
                _stepPresenter.StepChanging += OnStepChanging;
                _stepPresenter.StepChanged += OnStepChanged;
            }
        }

        private void OnStepChanged(object sender, ValueChangedEventArgs e)
        {
            // forward
            if (this.StepChanged != null) this.StepChanged(this, e);
            // Local subscribers are notified before the manager; reading Manager here can create
            // the default manager if none is set and the wizard is unfinished.
            if (this.Manager != null) this.Manager.RaiseStepChanged(e);
        }

        /// <summary>
        /// Passes the presenter's args object on unchanged, so every handler works on the same
        /// instance the presenter raised.
        /// </summary>
        private void OnStepChanging(object sender, ValueChangingCancelEventArgs e)
        {
            // forward
            if (this.StepChanging != null) this.StepChanging(this, e);
        }

        #endregion

        #region Wait page



        private WizardWaitPage WaitPage
        {
            get
            {
                // One wait page per control, created on first use by GetDescription or the wait
                // service.
                if (_waitPage == null)
                {
                    _waitPage = new WizardWaitPage();
                }
                return _waitPage;
            }
        }

        private IWaitService WaitService
        {
            get
            {
                // Read on every access, so the adapter always forwards to whatever
                // Wait.DefaultWaitService holds at that moment.
                return Wait.DefaultWaitService;
            }
        }

        private WizardWaitPage _waitPage;

        #endregion

        #region IWizardControl

        /// <summary>
        /// Created once per control by GetStepController and reused by later calls.
        /// </summary>
        private IWaitService _waitStepService;

        /// <summary>
        /// Adapter over the default wait service: members forward unchanged, except that Start also
        /// switches the wizard to the wait step, and both Start and the Title setter copy the title
        /// onto the wait page.
        /// </summary>
        private class WaitStepService : IWaitService
        {
            private WizardControl _control;
            public WaitStepService(WizardControl control)
            {
                _control = control;
            }

            public bool Active
            {
                get
                {
                    return _control.WaitService.Active;
                }
            }

            public bool CheckCancel()
            {
                return _control.WaitService.CheckCancel();
            }

            public void DisableCancel()
            {
                _control.WaitService.DisableCancel();
            }

            public int Deep
            {
                get
                {
                    return _control.WaitService.Deep;
                }
            }

            public void DisableWaitStatus()
            {
                _control.WaitService.DisableWaitStatus();
            }

            public void EnableWaitStatus()
            {
                _control.WaitService.EnableWaitStatus();
            }

            public int MaximumStep
            {
                get
                {
                    return _control.WaitService.MaximumStep;
                }
            }

            public WaitOptions Options
            {
                get
                {
                    return _control.WaitService.Options;
                }
            }

            public int Position
            {
                get
                {
                    return _control.WaitService.Position;
                }
                set
                {
                    _control.WaitService.Position = value;
                }
            }

            public void Progress(int step)
            {
                _control.WaitService.Progress(step);
            }

            public void ProgressTo(int step)
            {
                _control.WaitService.ProgressTo(step);
            }

            public void ProgressOne()
            {
                _control.WaitService.ProgressOne();
            }

            public void ShowWaitStatus()
            {
                _control.WaitService.ShowWaitStatus();
            }

            public void Start(WaitDialogMode displayMode, WaitOptions options, int maximumStep, string title, object firstStatus)
            {
                // Switches to the wait step before starting the service, so the wizard is already
                // on the wait step when the underlying service starts.
                _control.Manager.GotoStep(WizardStep.WaitStepId, false);
                _control.WaitPage.Title = title;
                _control.WaitService.Start(displayMode, options, maximumStep, title, firstStatus);
            }

            public void Start(WaitOptions options, int maximumStep, string title, object firstStatus)
            {
                _control.Manager.GotoStep(WizardStep.WaitStepId, false);
                _control.WaitPage.Title = title;
                _control.WaitService.Start(options, maximumStep, title, firstStatus);
            }

            public object Status
            {
                get
                {
                    return _control.WaitService.Status;
                }
                set
                {
                    _control.WaitService.Status = value;
                }
            }

            public void Stop()
            {
                _control.WaitService.Stop();
            }

            public string Title
            {
                get
                {
                    return _control.WaitService.Title;
                }
                set
                {
                    _control.WaitPage.Title = value;
                    // Keeps the wait page title in step with the service title; the getter reads
                    // only the service.
                    _control.WaitService.Title = value;
                }
            }
        }

        public void RefreshVisual()
        {
            // Skipped before the control is loaded and in the designer.
            if (this.IsLoaded && (ComponentModel.DesignModeHelper.IsInDesignMode == false))
            {
                // Runs at Loaded priority, and the flag is tested inside the callback, so it
                // reflects the state when the callback executes.
                this.Dispatcher.Invoke(() =>
                {
                    if (this._avoidRequerySuggested == false)
                    {
                        // Makes WPF re-query CanExecute, so the Allow* checks of the manager are
                        // evaluated again for each command.
                        System.Windows.Input.CommandManager.InvalidateRequerySuggested();
                    }
                }, System.Windows.Threading.DispatcherPriority.Loaded);
            }
        }

        public TController GetStepController<TController>(WizardStepId<TController> stepId)
        {
            // Only the shared wait step id gets a controller; any other id falls through to the
            // exception.
            if (WizardStepIds.WaitStepId == stepId as WaitStepId)
            {
                if (_waitStepService == null)
                {
                    _waitStepService = new WaitStepService(this);
                }
                // The cast succeeds only when TController is a type that WaitStepService
                // implements, such as IWaitService.
                return (TController)_waitStepService;
            }

            throw new NotImplementedException("No controller has been defined for this step in the WizardControl.");
        }

        #endregion
    }
}
