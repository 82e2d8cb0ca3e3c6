namespace Lanlavik.Messaging
{
    using System;
    using System.Collections.Generic;
    using Lanlavik.Data;
    using Lanlavik.Data.Messaging;

    /// <summary>
    /// Interface représentant les méthodes de la DLL abstraite Lanlavik.Messaging
    /// </summary>
    public interface IMessagingParametersDataProvider
    {
        /// <summary>
        /// Méthode pour récupérer un MessagingParameter à partir d'un id
        /// </summary>
        /// <param name="id">identifiant du MessagingParameter à récupérer</param>
        /// <returns>BusinessResult avec le MessagingParameter passé en valeur, null si l'id passé n'est pas trouvé</returns>
        BusinessResult<MessagingParameter> GetMessagingParameter(Guid id);

        /// <summary>
        /// Méthode pour récupérer une liste de MessagingParameter à partir d'une liste d'Id
        /// </summary>
        /// <param name="listeIds">liste des identifiants des Message Parameter à récupérer</param>
        /// <returns>BusinessResult avec une liste valuée si valeur trouvée, liste vide si rien trouvé</returns>
        BusinessResult<List<MessagingParameter>> GetMessagingParameters(System.Collections.ObjectModel.Collection<Guid> listeIds);

        /// <summary>
        /// Méthode pour récupérer une liste de tous les MessagingParameters
        /// </summary>
        /// <returns>BusinessResult avec une liste valuée si valeur trouvée, null sinon</returns>
        BusinessResult<List<MessagingParameter>> GetMessagingParameters();

        /// <summary>
        /// Méthode pour ajouter un MessagingParameter
        /// </summary>
        /// <param name="messagingParameter">le MessagingParameter à ajouter</param>
        /// <returns>BusinessResult avec l'identifiant du MessagingParamater ajouté en valeur, null si problème</returns>
        BusinessResult<Guid> AddMessagingParameter(MessagingParameter messagingParameter);

        /// <summary>
        /// Méthode pour modifier un MessagingParameter
        /// </summary>
        /// <param name="messagingParameter">le messagingParameter à modifier</param>
        /// <returns>BusinessResult sans erreur si la modification s'est bien passée</returns>
        BusinessResult UpdateMessagingParameter(MessagingParameter messagingParameter);

        /// <summary>
        /// Méthode pour supprimer un MessagingParameter
        /// </summary>
        /// <param name="messagingParameterId">l'identifiant du MessagingParameter à supprimer</param>
        /// <returns>BusinessResult sans erreur si la suppression s'est bien passée</returns>
        BusinessResult DeleteMessagingParameter(Guid messagingParameterId);
    }
}
