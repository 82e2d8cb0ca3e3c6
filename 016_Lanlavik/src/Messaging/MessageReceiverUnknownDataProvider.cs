namespace Lanlavik.Messaging
{
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;

        /// <summary>
        /// Keeps recipients that are unknown to the data source in a cache scoped to the framework,
        /// so all instances resolving the same description share it.
        /// </summary>
        internal class MessageReceiverUnknownDataProvider : BusinessDataProviderBase
    {

        public static readonly BusinessDataProviderDescription<MessageReceiverUnknownDataProvider> DefaultDescription =
            new BusinessDataProviderDescription<MessageReceiverUnknownDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        private static readonly CacheDescription<Guid, Receiver> ReceiverCacheDescription = new CacheDescription<Guid, Receiver>(
            Lanlavik.ComponentModel.ObjectScope.Application);

        private Cache<Guid, Receiver> ReceiverCache
        {
            // The cache is resolved on every access rather than stored, so each call reaches the
            // instance registered for the description.
            get { return InstanceFor(ReceiverCacheDescription); }
        }

        /// <summary>
        /// Retourne la liste des destinataires.
        /// </summary>
        /// <returns>La liste des destinataires.</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]        
        public IList<Receiver> GetReceiversUnknown()
        {
            // Returns a copy of the cached values, so callers can iterate it while the cache is
            // being changed.
            return ReceiverCache.Values.ToList();
        }

        /// <summary>
        /// Retourne un destinataire inconnu dont la clef technique correspond.
        /// </summary>
        /// <param name="key">La clef technique d'un destinataire inconnu à extraire du cache.</param>
        /// <returns>Un destinataire inconnu extrait du cache ou null si non trouvé.</returns>
        public Receiver GetReceiver(Guid key)
        {
            // A missing key is not an error and yields null.
            if (ReceiverCache.TryGetByTechnicalKey(key, out Receiver receiver))
            {
                return receiver;
            }

            return null;
        }


        /// <summary>
        /// Supprime le destinataire correspondant à la clef technique passé en argument.
        /// </summary>
        /// <param name="key">La clef technique d'un destinataire inconnu à supprimer du cache.</param>
        public void RemoveReceiver(Guid key)
        {
            // Removal goes by technical key, matching the key GetReceiver looks up.
            ReceiverCache.RemoveByTechnicalKey(key);
        }

        /// <summary>
        /// Ajoute un nouveau destinatire inconnu au cache.
        /// </summary>
        /// <param name="receiver">Le destinataire inconnu à ajouter dans le cache.</param>
        public void AddReceiver(Receiver receiver)
        {
            // Keyed by the receiver's Id, the key GetReceiver looks up. Duplicate handling is left to
            // the cache.
            ReceiverCache.Add(receiver.Id, receiver);
        }


        /// <summary>
        /// Invalide le cache des destinataires.
        /// </summary>
        public void Invalidate()
        {
            // Empties the shared cache for every user of this description, not only this instance.
            ReceiverCache.Clear();
        }
    }
}
