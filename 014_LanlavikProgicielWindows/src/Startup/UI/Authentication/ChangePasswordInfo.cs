using System;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Entity of the password change form: the user and the old and new passwords typed.
    /// </summary>
    public class ChangePasswordInfo
    {
        /// <summary>
        /// Identifier of the user whose password changes.
        /// </summary>
        public Guid UserId { get; set; }

        /// <summary>
        /// The current password, as typed.
        /// </summary>
        public string OldPassword { get; set; }

        /// <summary>
        /// The new password, as typed.
        /// </summary>
        public string NewPassword { get; set; }
    }
}
