namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// The mail server through which the update notifications are sent, as the deployment settings edit it.
    /// </summary>
    public class MailSettings
    {
        /// <summary>
        /// Name of the SMTP server.
        /// </summary>
        public string ServerName { get; set; }

        /// <summary>
        /// Port of the SMTP server.
        /// </summary>
        public int Port { get; set; }

        /// <summary>
        /// Whether the connection is encrypted (SSL).
        /// </summary>
        public bool UseSsl { get; set; }

        /// <summary>
        /// Whether the server asks a user name and a password.
        /// </summary>
        public bool AuthenticationRequired { get; set; }

        /// <summary>
        /// User name given to the server.
        /// </summary>
        public string AuthenticateUserName { get; set; }

        /// <summary>
        /// Password given to the server.
        /// </summary>
        public string AuthenticatePassword { get; set; }
    }
}
