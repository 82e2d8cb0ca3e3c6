namespace Lanlavik.Messaging
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;

    /// <summary>
    /// Interface représentant les méthodes de la DLL abstraite Lanlavik.Messaging
    /// </summary>
    public interface IMessageModelDataProviderBase
    {
        /// <summary>
        /// Méthode pour récupérer une liste de tous les MessageModel
        /// </summary>
        /// <returns>BusinessResult avec une liste valuée si valeur trouvée, null sinon</returns>
        BusinessResult<List<MessageModel>> GetMessageModels();

        /// <summary>
        /// Méthode pour récupérer un MessageModel à partir d'un identifiant
        /// </summary>
        /// <param name="id">l'identifiant du MessageModel à récupérer</param>
        /// <returns>BusinessResult avec le MessageModel valué si valeur trouvée, null sinon</returns>
        BusinessResult<MessageModel> GetMessageModel(Guid id);

        /// <summary>
        /// Méthode pour récupérer un MessageModel à partir de son nom
        /// </summary>
        /// <param name="name">le nom du MessageModel à récupérer</param>
        /// <returns>BusinessResult avec le MessageModel valué si valeur trouvée, null sinon</returns>
        BusinessResult<MessageModel> GetMessageModel(string name);

        /// <summary>
        /// Méthode pour ajouter un MessageModel
        /// </summary>
        /// <param name="messageModel">le messageModel à ajouter</param>
        /// <returns>BusinessResult sans erreur si l'ajout a réussi</returns>
        BusinessResult AddMessageModel(MessageModel messageModel);

        /// <summary>
        /// Méthode pour supprimer un messageModel
        /// </summary>
        /// <param name="id">l'identifiant du MessageModel à supprimer</param>
        /// <returns>BusinessResult sans erreur si la suppression a réussi</returns>
        BusinessResult DeleteMessageModel(Guid id);
    }
}
