using Lanlavik.Data;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// Checks of the strings typed in the startup forms.
    /// </summary>
    public static class StringValidationHelper
    {
        /// <summary>
        /// Whether the value is one well-formed mail address (the rule of <see cref="BusinessHelper.CheckEmail"/>).
        /// </summary>
        public static bool ValidateEmail(string email)
        {
            BusinessResult result;
            BusinessHelper.CheckEmail(email, out result);
            return result.IsSuccess;
        }
    }
}
