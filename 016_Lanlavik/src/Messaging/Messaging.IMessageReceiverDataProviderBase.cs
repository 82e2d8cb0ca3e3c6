namespace Lanlavik.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;

    /// <summary>
    /// Interface représentant les méthodes de la DLL abstraite Lanlavik.Messaging
    /// </summary>
    public interface IMessageReceiverDataProviderBase
    {
        /// <summary>
        /// Méthode permettant de récupérer une liste de tous les MessageReceiver
        /// </summary>
        /// <returns>BusinessResult avec une liste valuée si valeur trouvée, null sinon</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        BusinessResult<List<MessageUserBase>> GetReceivers();

        /// <summary>
        /// Méthode permettant de récupérer un MessageReceiver à partir d'un identifiant
        /// </summary>
        /// <param name="id">l'identifiant du MessageReceiver à récupérer</param>
        /// <returns>BusinessResult avec le MessageReceiver en valeur s'il est trouvé, null sinon</returns>
        BusinessResult<MessageUserBase> GetReceiver(Guid id);
    }
}
