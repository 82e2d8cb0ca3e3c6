using System;

namespace Lanlavik.Data.Messaging
{
    /// <summary>
    /// Base des utilisateurs de la messagerie (expéditeur, destinataire).
    /// </summary>
    public class MessageUserBase
    {
    }
}
