using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Paramètres d'un compte de messagerie.
    /// </summary>
    public class MessagingParameter
    {
    }
}
