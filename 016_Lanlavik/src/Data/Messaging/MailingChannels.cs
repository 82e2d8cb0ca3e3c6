namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Canaux d'un envoi par le service de publipostage.
    /// </summary>
    public enum MailingChannels
    {
        Mail,
        Sms,
        All,
    }
}
