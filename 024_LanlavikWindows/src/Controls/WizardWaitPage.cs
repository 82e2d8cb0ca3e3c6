using Lanlavik.Windows.Themes;

namespace Lanlavik.Windows.Controls
{
	/// <summary>
	/// A step that shows a wait illustration screen.
	/// </summary>
    public class WizardWaitPage : WizardPage
    {
		/// <summary>
		/// The id of the content template resource.
		/// </summary>
        public const string TemplateId = "WizartWaitPageContentTemplate";

        /// <summary>
        /// Initializes a new instance of the <see cref="WizardWaitPage" /> class.
        /// </summary>
        public WizardWaitPage()
        {
            // The template is resolved once, when the page is constructed, so a theme change
            // afterwards does not update it.
            PageTemplate = (System.Windows.Controls.ControlTemplate)ThemeHelper.FindResource(TemplateId);
        }
    }
}
