/*
 * Carries the SMTP server settings of a notification (host, label, account and password), which
 * SQLNotification keeps as its ServerMessenger.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common.SaisieSQLNotification
{
    /// <summary>
    /// Entity shown by <see cref="EMailProxySMTPView"/>.
    /// </summary>
    public class EMailProxySMTP
    {
        public string HostName { get; set; }
        public string Label { get; set; }
        public string UserAcount { get; set; }
        public string PasswordAcount { get; set; }
    }
}
