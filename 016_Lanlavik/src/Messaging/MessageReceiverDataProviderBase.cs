namespace Lanlavik.Messaging
{
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;
    using System;
    using System.Collections.Generic;

        /// <summary>
        /// Base for recipient lookups. Both members throw until a derived provider overrides them.
        /// </summary>
        public abstract class MessageReceiverDataProviderBase : BusinessDataProviderBase, IMessageReceiverDataProviderBase
    {
        /// <summary>
        /// Retourne la liste des destinataires.
        /// </summary>
        /// <returns>Le résultat métier.</returns>
        public virtual BusinessResult<List<MessageUserBase>> GetReceivers()
        {
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }
        /// <summary>
        /// Retourne le destinataire correspondant à l'Id.
        /// </summary>
        /// <param name="id">L'Id du destinataire.</param>
        /// <returns>Le résultat métier.</returns>
        public virtual BusinessResult<MessageUserBase> GetReceiver(Guid id)
        {
            // An override should return the recipient matching the Id, wrapped in a business
            // result.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

    }
}
