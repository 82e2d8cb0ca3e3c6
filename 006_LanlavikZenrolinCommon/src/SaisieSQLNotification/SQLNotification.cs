using Lanlavik.Zenrolin.Common.GestionBase;

namespace Lanlavik.Zenrolin.Common.SaisieSQLNotification
{
    /// <summary>
    /// Entity shown by <see cref="SQLNotificationView"/>: the base to back up and the backups to check, when, and the
    /// mail that tells of them.
    /// </summary>
    public class SQLNotification
    {
        public Gestion_Base ServerDataBase { get; set; }
        public EMailProxySMTP ServerMessenger { get; set; }
        public EMailNotification Sender { get; set; }
        public EMailNotification Receiver { get; set; }
        public string MailAccount { get; set; }
        public string Port { get; set; }
        public bool? MustSaveDataBase { get; set; }
        public bool? MustCheckBackups { get; set; }
        public int SaveTime { get; set; }
        public int CheckTime { get; set; }
    }
}
