using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// The wizard is a sequence of steps created with @Lanlavik.Windows.Controls.WizardPage controls.
    /// </summary>
    [ContentProperty("PageTemplate")]
    public class WizardPage : DependencyObject
    {
        #region Constants

        /// <summary>
        /// The key referencing the default wizard page in the Framework's generic.xaml.
        /// </summary>
        public const string DefaultTemplateKey = "DefaultWizardPageTemplate";

        #endregion

        #region DependencyProperty

        /// <summary>
        /// A WizardPage's identity is a WizardStepId enumeration member.
        /// </summary>
        public Lanlavik.Data.WizardStepId StepId
        {
            // StepId is a plain CLR property, not a dependency property, so it cannot be bound; it
            // has to be set literally in XAML.
            get;
            set;
        }

        /// <summary>
        /// The custom template that represents the page.
        /// </summary>
        public ControlTemplate PageTemplate
        {
            // PageTemplate is the XAML content property, so markup nested inside a WizardPage
            // element lands here. It is a plain property, so changing it after the step is shown
            // does not refresh the presenter.
            get;
            set;
        }

        /// <summary>
        /// The custom template that represents the illustration of the page.
        /// </summary>
        public ControlTemplate IllustrationTemplate
        {
            // The presenter copies this template when the step changes. A null value leaves the
            // illustration part with no template.
            get;
            set;
        }

        /// <summary>
        /// The custom template that represents the illustration of the title of the page.
        /// </summary>
        public ControlTemplate TitleIllustrationTemplate
        {
            // It is copied in the same way as IllustrationTemplate. A null value leaves the title
            // illustration part empty.
            get;
            set;
        }

        /// <summary>
        /// The title (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public string Title
        {
            get
            {
                // A binding set on Title is not evaluated here. The presenter copies the binding
                // itself, so it resolves against the presenter's DataContext.
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }
        /// <summary>
        /// The title's dependency property.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(WizardPage));

        /// <summary>
        /// The cancel button's content (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public object CancelButtonContent
        {
            get
            {
                // When this property has neither a binding nor a non-null value, the presenter
                // falls back to the framework's localized "Cancel" string.
                return GetValue(CancelButtonContentProperty);
            }
            set
            {
                SetValue(CancelButtonContentProperty, value);
            }
        }
        /// <summary>
        /// The cancel button's content's dependency property.
        /// </summary>
        public static readonly DependencyProperty CancelButtonContentProperty = DependencyProperty.Register("CancelButtonContent", typeof(object), typeof(WizardPage));

        /// <summary>
        /// The finish button's content (<see cref="System.Windows.Data.Binding"/>).
        /// </summary>
        public object FinishButtonContent
		{
			get
			{
				// When this property has neither a binding nor a non-null value, the presenter
				// falls back to the localized "Finish" string.
				return GetValue(FinishButtonContentProperty);
			}
			set
			{
                SetValue(FinishButtonContentProperty, value);
			}
		}
        /// <summary>
        /// The finish button's content's dependency property.
        /// </summary>
		public static readonly DependencyProperty FinishButtonContentProperty = DependencyProperty.Register("FinishButtonContent", typeof(object), typeof(WizardPage));

		/// <summary>
		/// The next button's content (<see cref="System.Windows.Data.Binding"/>).
		/// </summary>
		public object NextButtonContent
		{
			get
			{
				// When this property has neither a binding nor a non-null value, the presenter
				// falls back to the localized "Next" string.
				return GetValue(NextButtonContentProperty);
			}
			set
			{
				SetValue(NextButtonContentProperty, value);
			}
		}
		/// <summary>
        /// The next button's content's dependency property.
		/// </summary>
		public static readonly DependencyProperty NextButtonContentProperty = DependencyProperty.Register("NextButtonContent", typeof(object), typeof(WizardPage));

		/// <summary>
		/// The previous button's content (<see cref="System.Windows.Data.Binding"/>).
		/// </summary>
		public object PreviousButtonContent
		{
			get
			{
				// When this property has neither a binding nor a non-null value, the presenter
				// falls back to the localized "Previous" string.
				return GetValue(PreviousButtonContentProperty);
			}
			set
			{
				SetValue(PreviousButtonContentProperty, value);
			}
		}
        /// <summary>
        /// The previous button's content's dependency property.
        /// </summary>
		public static readonly DependencyProperty PreviousButtonContentProperty = DependencyProperty.Register("PreviousButtonContent", typeof(object), typeof(WizardPage));
		
		#endregion
	}
}
