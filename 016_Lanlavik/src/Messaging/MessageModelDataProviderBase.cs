namespace Lanlavik.Messaging
{
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Fournisseur de données concernant les modèles de message.
    /// </summary>
    public abstract class MessageModelDataProviderBase : BusinessDataProviderBase, IMessageModelDataProviderBase
    {
        #region IMessageModelDataProviderBase

        /// <summary>
        /// Retourne la liste des modèles de message.
        /// </summary>
        /// <returns>Le résultat métier contenant la liste des modèles de message.</returns>
        public virtual BusinessResult<List<MessageModel>> GetMessageModels()
        {
            // Each lookup and write here throws until a derived provider overrides it. This base
            // only fixes the shared contract.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Retourne le modèle de message correspondant à l'Id.
        /// </summary>
        /// <param name="id">L'Id du modèle de message.</param>
        /// <returns>Le résultat métier contenant le modèle de message  correspondant à l'Id ou null si non trouvé.</returns>
        public virtual BusinessResult<MessageModel> GetMessageModel(Guid id)
        {
            // An override should return a result holding null, not throw, when no template has
            // this Id.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Retourne le modèle de message correspondant au nom.
        /// </summary>
        /// <param name="name">Le nom du modèle de message.</param>
        /// <returns>Le résultat métier contenant le modèle de message  correspondant au nom ou null si non trouvé.</returns>
        public virtual BusinessResult<MessageModel> GetMessageModel(string name)
        {
            // An override should return a result holding null, not throw, when no template has
            // this name.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Ajoute en base un modèle de message.
        /// </summary>
        /// <param name="messageModel">Le modèle de message à ajouter.</param>
        /// <returns>Le résultat métier.</returns>
        public virtual BusinessResult AddMessageModel(MessageModel messageModel)
        {
            // An override is expected to persist the template. This base throws rather than
            // silently ignoring the write.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        /// <summary>
        /// Supprime un modèle de message.
        /// </summary>
        /// <param name="id">L'Id du modèle de message à supprimer.</param>
        /// <returns>Le résultat métier.</returns>
        public virtual BusinessResult DeleteMessageModel(Guid id)
        {
            // An override is expected to delete by Id and report the outcome through the returned
            // business result.
            throw new NotImplementedException("Veuillez implémenter cette méthode.");
        }

        #endregion
    }
}
