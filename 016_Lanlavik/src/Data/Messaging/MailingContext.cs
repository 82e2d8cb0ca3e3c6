namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Contexte d'un envoi par le service de publipostage : compte du service web et canaux à utiliser.
    /// </summary>
    public class MailingContext
    {
        public string UserWebService { get; set; }

        public string PwdWebService { get; set; }

        public MailingChannels ChannelToUse { get; set; }
    }
}
