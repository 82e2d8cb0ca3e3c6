using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Contexte d'un envoi par le service de publipostage.
    /// </summary>
    public class MailingContext
    {
    }
}
