/*
 * Shows the current wizard step by swapping three templates (page, illustration, title
 * illustration) and copying the title and button captions from the page declared for that step.
 * Assigning Step first runs coercion, where a StepChanging subscriber can cancel the change. The
 * changed callback then looks up the page through the enclosing wizard, stores the chosen
 * templates in fields, and pushes them into the template parts if those parts exist yet.
 * OnApplyTemplate reads the same fields, so the parts end up with the current step's templates
 * whether the step is set before or after the control's template is applied. StepChanged is raised
 * later on the dispatcher, and focus then moves to the first element of the step.
 */
using Lanlavik.Data;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Lanlavik.Windows.Media;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// Show a <see cref="WizardStep"/> instance.
	/// </summary>
    [TemplatePart(Name = PART_Presenter, Type = typeof(ContentPresenter))]
    [TemplatePart(Name = PART_Illustration, Type = typeof(ContentPresenter))]
    [TemplatePart(Name = PART_TitleIllustration, Type = typeof(ContentPresenter))]
    internal class WizardStepPresenter : Control
    {
        #region Template Parts

        /// <summary>
        /// Names of the elements looked up in the control template; each is cast to Control, so a
        /// part that is missing or is not a Control stays null and is skipped wherever the
        /// templates are pushed.
        /// </summary>
        internal const string PART_Presenter = "PART_Presenter";
        internal const string PART_Illustration = "PART_Illustration";
        internal const string PART_TitleIllustration = "PART_TitleIllustration";

        #endregion

        #region Dependency Properties

        /// <summary>
        /// The step value.
        /// </summary>
        public static readonly DependencyProperty StepProperty;

        /// <summary>
        /// StepChanging is raised during coercion with the current and proposed steps, and setting
        /// Cancel keeps the current step; StepChanged is raised asynchronously after the change has
        /// been applied.
        /// </summary>
        internal event EventHandler<ValueChangingCancelEventArgs> StepChanging;
        internal event EventHandler<ValueChangedEventArgs> StepChanged;

        /// <summary>
        /// Templates chosen for the current step, kept so OnApplyTemplate can apply them when the
        /// control template is applied after the step was set.
        /// </summary>
        private ControlTemplate _currentTemplate;
        private ControlTemplate _currentIllustrationTemplate;
        private ControlTemplate _currentTitleIllustrationTemplate;

        /// <summary>
        /// Nearest WizardControl ancestor, set on each visual parent change; used for page lookup,
        /// for the manager's current step data context and for RefreshVisual.
        /// </summary>
        private WizardControl _wizard;

        /// <summary>
        /// Controls found in the applied control template; they stay null until OnApplyTemplate
        /// runs, and the step change only touches them when they are not null.
        /// </summary>
        private Control _pagePresenter;
        private Control _illustrationPresenter;
        private Control _titleIllustrationPresenter;

        /// <summary>
        /// The title's dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty;

        /// <summary>
        /// The cancel button's content's dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonContentProperty;

        /// <summary>
        /// The finish button's content's dependency property.
        /// </summary>
        public static readonly DependencyProperty FinishButtonContentProperty;

        /// <summary>
        /// The next button's content's dependency property.
        /// </summary>
        public static readonly DependencyProperty NextButtonContentProperty;

        /// <summary>
        /// The previous button's content's dependency property.
        /// </summary>
        public static readonly DependencyProperty PreviousButtonContentProperty;

        #endregion

        #region Constructors

        /// <summary>
        /// Step gets both a coerce callback, which lets a change be vetoed, and a changed callback,
        /// which loads the page; the title and button properties are separate registrations from
        /// WizardPage's and receive the page's values on each step change.
        /// </summary>
        static WizardStepPresenter()
        {
            StepProperty = DependencyProperty.Register("Step", typeof(WizardStep), typeof(WizardStepPresenter),
                new FrameworkPropertyMetadata(null,	new PropertyChangedCallback(OnStepPropertyChanged), new CoerceValueCallback(OnStepPropertyCoerce)));

            TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WizardStepPresenter));
            CancelButtonContentProperty = DependencyProperty.Register("CancelButtonContent", typeof(object), typeof(WizardStepPresenter));
            FinishButtonContentProperty = DependencyProperty.Register("FinishButtonContent", typeof(object), typeof(WizardStepPresenter));
            NextButtonContentProperty = DependencyProperty.Register("NextButtonContent", typeof(object), typeof(WizardStepPresenter));
            PreviousButtonContentProperty = DependencyProperty.Register("PreviousButtonContent", typeof(object), typeof(WizardStepPresenter));

            // Both DataContext callbacks leave the value as it is: the changed handler is empty
            // and the coercion returns its input.
            DataContextProperty.OverrideMetadata(typeof(WizardStepPresenter), new FrameworkPropertyMetadata(OnDataContextChanged, OnDataContextCoerced));
        }

        private static void OnDataContextChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
        }

        private static object OnDataContextCoerced(DependencyObject sender, object value)
        {
            return value;
        }


        #endregion

        #region Public methods

        /// <summary>
        /// Returns or sets the current step of the wizard.
        /// </summary>
        public WizardStep Step
        {
            get
            {
                return (WizardStep)GetValue(StepProperty);
            }
            set
            {
                SetValue(StepProperty, value);
            }
        }

        #endregion

        #region Private and protected methods

        /// <summary>
        /// Returning DependencyProperty.UnsetValue from a coerce callback makes WPF reject the new
        /// value, so Step keeps its old value and no changed callback runs. For example, going from
        /// step A to step B with a handler that sets Cancel leaves Step at A.
        /// </summary>
        private static object OnStepPropertyCoerce(DependencyObject component, object value)
        {
			// Change the result value
			WizardStepPresenter p = component as WizardStepPresenter;
            if( p != null && p.StepChanging != null )
            {
                ValueChangingCancelEventArgs e = new ValueChangingCancelEventArgs(p.Step, value);
                p.StepChanging(p, e);
                if (e.Cancel)
                {
                    return DependencyProperty.UnsetValue;
                }
            }
            return value;
        }

        /// <summary>
        /// Wraps the old and new values into ValueChangedEventArgs, which are kept for the deferred
        /// StepChanged event.
        /// </summary>
        private static void OnStepPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            WizardStepPresenter presenter = (WizardStepPresenter)sender;
            presenter.OnStepPropertyChanged(new ValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        private void OnStepPropertyChanged(ValueChangedEventArgs e)
        {
            if (_wizard != null && Step != null)
            {
                // GetDescription returns the WizardPage declared for this step, or null when none
                // is declared.
                var page = _wizard.GetDescription(Step);
                // A step with no declared page falls back to the default template for the page
                // part and shows no illustrations.
                if (page == null) // Look if the page is declared
                {
                    // Update the templates to mimic a wait page.
                    _currentTemplate = FindResource(WizardPage.DefaultTemplateKey) as ControlTemplate;
                    _currentIllustrationTemplate = null;
                    _currentTitleIllustrationTemplate = null;
                }
                else
                {
                    // The page's templates are copied as they are, so a page without an
                    // illustration template sets a null template on that part.
                    _currentTemplate = page.PageTemplate;
                    _currentIllustrationTemplate = page.IllustrationTemplate;
                    _currentTitleIllustrationTemplate = page.TitleIllustrationTemplate;

                    // Transfer de binding
                    TransferBinding(page, WizardPage.TitleProperty, TitleProperty);
					// For each button, a binding or non-null value on the page wins; when the page
					// has neither, the framework's localized string for that button is used.
					if (!TransferBinding(page, WizardPage.CancelButtonContentProperty, CancelButtonContentProperty))
                    {
                        this.SetResourceString(CancelButtonContentProperty, "//Wizard.Cancel", ResourcesSource.Framework);
                    }
					if (!TransferBinding(page, WizardPage.FinishButtonContentProperty, FinishButtonContentProperty))
                    {
                        this.SetResourceString(FinishButtonContentProperty, "//Wizard.Finish", ResourcesSource.Framework);
                    }
					if (!TransferBinding(page, WizardPage.NextButtonContentProperty, NextButtonContentProperty))
                    {
                        this.SetResourceString(NextButtonContentProperty, "//Wizard.Next", ResourcesSource.Framework);
                    }
					if (!TransferBinding(page, WizardPage.PreviousButtonContentProperty, PreviousButtonContentProperty))
                    {
                        this.SetResourceString(PreviousButtonContentProperty, "//Wizard.Previous", ResourcesSource.Framework);
                    }
                }
                // Allow to declare a context inside the page description
                // ex <Wizard:WizardPage StepId="wp1" PageTemplate="{StaticResource WizardPage1}" MyContext="{StaticResource MyViewModel1}" Header="Hi it's page 1"/>
                if (_wizard.Manager.CurrentStep.DataContext != null)
                {
                    // The manager's current step supplies the data context; ClearValue removes the
                    // local value so that, when the step has none, DataContext is inherited from
                    // the parent again.
                    DataContext = _wizard.Manager.CurrentStep.DataContext;
                }
                else
                {
                    ClearValue(DataContextProperty);
                }
            }
            else
            {
                // With no wizard ancestor yet, or a null step, all three templates are cleared,
                // while the title and button contents keep their last values.
                _currentTemplate = null;
                _currentIllustrationTemplate = null;
                _currentTitleIllustrationTemplate = null;
            }

            // The illustration parts are only updated when the page part exists; if the template
            // is not applied yet, OnApplyTemplate later applies the stored fields.
            if (_pagePresenter != null)
            {
                _pagePresenter.Template = _currentTemplate;
                if (_illustrationPresenter != null)
                {
                    _illustrationPresenter.Template = _currentIllustrationTemplate;
                }
                if (_titleIllustrationPresenter != null)
                {
                    _titleIllustrationPresenter.Template = _currentTitleIllustrationTemplate;
                }

                _wizard.RefreshVisual();
            }

            // Loaded priority runs after layout and rendering have been processed, so StepChanged
            // handlers and the focus move see the new templates; MoveFocus with First focuses the
            // first focusable element inside this control.
            Dispatcher.BeginInvoke((Action)(() =>
            {
                if (StepChanged != null)
                {
                    StepChanged(this, new ValueChangedEventArgs(e.OldValue, e.NewValue));
                }
                MoveFocus(new TraversalRequest(FocusNavigationDirection.First));
            }), DispatcherPriority.Loaded);
        }

        /// <summary>
        /// Copies one property from the page: an existing binding is re-applied on this presenter,
        /// so a binding without an explicit source resolves against the presenter's DataContext;
        /// otherwise a non-null plain value is copied. Both success paths first call
        /// ClearRessourceString, the counterpart of the SetResourceString fallback used by the
        /// caller. Returns false when the page has neither a binding nor a non-null value, leaving
        /// the local property untouched.
        /// </summary>
        private bool TransferBinding(WizardPage wizardPage, DependencyProperty wizardPageDependencyProperty, DependencyProperty localDependencyProperty)
        {
            BindingBase binding = BindingOperations.GetBindingBase(wizardPage, wizardPageDependencyProperty);
            if (binding != null)
            {
				this.ClearRessourceString(localDependencyProperty);
                SetBinding(localDependencyProperty, binding);
                return true;
            }
            var value = wizardPage.GetValue(wizardPageDependencyProperty);
            if (value != null)
            {
                this.ClearRessourceString(localDependencyProperty);
                SetValue(localDependencyProperty, value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Each visual parent change looks up the nearest WizardControl again; when none is found,
        /// a NotSupportedException is thrown and _wizard keeps its previous value.
        /// </summary>
        protected override void OnVisualParentChanged(DependencyObject oldParent)
        {
            base.OnVisualParentChanged(oldParent);

            WizardControl wizard = this.FindVisualParent<WizardControl>();
            if (wizard == null)
            {
                throw new NotSupportedException("WizardStepPresenter should not be used outside of a Wizard.");
            }
            _wizard = wizard;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Each part receives the template stored by the last step change, so a step assigned
            // before the template was applied is still shown.
            _pagePresenter = Template.FindName(PART_Presenter, this) as Control;
            if (_pagePresenter != null)
            {
                _pagePresenter.Template = _currentTemplate;
            }
            _illustrationPresenter = Template.FindName(PART_Illustration, this) as Control;
            if (_illustrationPresenter != null)
            {
                _illustrationPresenter.Template = _currentIllustrationTemplate;
            }
            _titleIllustrationPresenter = Template.FindName(PART_TitleIllustration, this) as Control;
            if (_titleIllustrationPresenter != null)
            {
                _titleIllustrationPresenter.Template = _currentTitleIllustrationTemplate;
            }

        }

        /// <summary>
        /// The title (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty); 
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// The cancel button's content (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public object CancelButtonContent
        {
            get
            {
                return GetValue(CancelButtonContentProperty);
            }
            set
            {
                SetValue(CancelButtonContentProperty, value);
            }
        }

        /// <summary>
        /// The finish button's content (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public object FinishButtonContent
        {
            get
            {
                return GetValue(FinishButtonContentProperty);
            }
            set
            {
                SetValue(FinishButtonContentProperty, value);
            }
        }

        /// <summary>
        /// The next button's content (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public object NextButtonContent
        {
            get
            {
                return GetValue(NextButtonContentProperty);
            }
            set
            {
                SetValue(NextButtonContentProperty, value);
            }
        }

        /// <summary>
        /// The previous button's content (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public object PreviousButtonContent
        {
            get
            {
                return GetValue(PreviousButtonContentProperty);
            }
            set
            {
                SetValue(PreviousButtonContentProperty, value);
            }
        }

        #endregion
    }
}
