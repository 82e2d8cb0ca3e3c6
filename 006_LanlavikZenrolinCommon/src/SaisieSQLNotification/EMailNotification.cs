using System;
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common.SaisieSQLNotification
{
    /// <summary>
    /// Entity shown by <see cref="EMailNotificationView"/>.
    /// </summary>
    public class EMailNotification
    {
        public string OwnerName { get; set; }
        public string OwnerURL { get; set; }
    }
}
