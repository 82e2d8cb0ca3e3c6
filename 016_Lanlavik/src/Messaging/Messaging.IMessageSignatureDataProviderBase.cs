namespace Lanlavik.Messaging
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;

    /// <summary>
    /// Interface représentant les méthodes de la DLL abstraite Lanlavik.Messaging
    /// </summary>
    public interface IMessageSignatureDataProviderBase
    {
        /// <summary>
        /// Méthode pour récupérer une liste de tous les MessageSignature
        /// </summary>
        /// <returns>BusinessResult avec une liste valué si valeur trouvée, null si rien trouvé</returns>
        BusinessResult<List<MessageSignature>> GetMessageSignatures();

        /// <summary>
        /// Méthode pour récupérer un MessageSignature à partir d'un identifiant
        /// </summary>
        /// <param name="id">Identifiant du MessageSignature à trouver</param>
        /// <returns>BusinessResult avec le MessageSignature valué si valeur trouvée, null sinon</returns>
        BusinessResult<MessageSignature> GetMessageSignature(Guid id);

        /// <summary>
        /// Méthode pour récupérer la signature par défaut
        /// </summary>
        /// <returns>BusinessResult avec la MessageSignature valué si elle a été trouvée, null sinon</returns>
        BusinessResult<MessageSignature> GetMessageSignatureDefault();

        /// <summary>
        /// Méthode pour ajouter une liste de MessageSignature à partir d'une liste
        /// </summary>
        /// <param name="messageSignatures">Liste de MessageSignature à ajouter</param>
        /// <returns>BusinessResult sans erreur si l'ajout reçu</returns>
        BusinessResult AddMessageSignatures(ReadOnlyCollection<MessageSignature> messageSignatures);

        /// <summary>
        /// Méthode pour supprimer un MessageSignature
        /// </summary>
        /// <param name="id">Identifiant du MessageSignature à supprimer</param>
        /// <returns>BusinessResult sans erreur si suppression correctement exécutée</returns>
        BusinessResult DeleteMessageSignature(Guid id);
    }
}
