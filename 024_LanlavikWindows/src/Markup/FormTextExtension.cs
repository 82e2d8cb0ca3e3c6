using System.Windows.Markup;

namespace Lanlavik.Windows.Markup
{
    /// <summary>
    /// Gives the text of a form's resource id (as "Startup.SendNewPasswordForm.LblLogin"), read in the framework's
    /// resources whatever the resource context of the target object.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class FormTextExtension : ResourceStringExtension
    {
        /// <summary>Initializes an extension without id.</summary>
        public FormTextExtension()
        {
            ResourcesSource = ResourcesSource.Framework;
        }

        /// <summary>Initializes an extension for a form's resource id.</summary>
        public FormTextExtension(string key)
            : base(AbsolutePrefix + key, ResourcesSource.Framework)
        {
        }
    }
}
