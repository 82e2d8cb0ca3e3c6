namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Type de compte de messagerie : envoi par le client de messagerie du poste (MAPI), par Outlook, ou par un serveur SMTP.
    /// </summary>
    public enum AccountType
    {
        LanlavikActiveMail,
        Outlook,
        Smtp,
    }
}
