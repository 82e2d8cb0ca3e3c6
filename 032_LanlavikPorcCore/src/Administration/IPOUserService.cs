using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Service relatif aux utilisateurs de post-saisie.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPOUserService : IServiceBase
    {
        /// <summary>
        /// Charge un utilisateur de post-saisie à partir de son identifiant.
        /// </summary>
        /// <param name="userId">L'identifiant de l'utilisateur de post-saisie à charger</param>
        /// <returns>Le résultat de l'opération contenant l'utilisateur de post-saisie chargé s'il existe. Null sinon.</returns>
        [OperationContract]
        BusinessResult<POUser> LoadUser(Guid userId);

        /// <summary>
        /// Charge un utilisateur de post-saisie à partir de l'identifiant de l'utilisateur de base référencé.
        /// </summary>
        /// <param name="userDirectoryId">L'identifiant de l'utilisateur de base référencé</param>
        /// <returns>Le résultat de l'opération contenant l'utilisateur de post-saisie chargé s'il existe. Null sinon.</returns>
        [OperationContract]
        BusinessResult<POUser> LoadUserByUserDirectoryId(Guid userDirectoryId);
        
        /// <summary>
        /// Charge les informations d'un utilisateur de post-saisie à partir de l'identifiant de l'utilisateur de base référencé.
        /// </summary>
        /// <param name="userDirectoryId">L'identifiant de l'utilisateur de base référencé</param>
        /// <returns>Le résultat de l'opération contenant les informations de l'utilisateur de post-saisie chargé</returns>
        [OperationContract]
        BusinessResult<POUserData> LoadUserDataByUserDirectoryId(Guid userDirectoryId);

        /// <summary>
        /// Charge la liste des utilisateurs de post-saisie associés à un site.
        /// Les utilisateurs sont triés par identifiant.
        /// </summary>
        /// <param name="farmGroupId">L'identifiant du site où sont associés les utilisateurs de post-saisie. Null si Isarecol</param>
        /// <returns>Le résultat de l'opération contenant la liste des utilisateurs de post-saisie du site trouvés</returns>
        [OperationContract]
        BusinessResult<List<POUser>> LoadUsers(System.Guid? farmGroupId);

        /// <summary>
        /// Charge la liste des utilisateurs à afficher dans la popup de sélection des utilisateurs à ajouter dans le mode multi-sites
        /// Basée sur la méthode Lanlavik.Porc.Common.Administration.Concepts.User.Load(IDomainPlatform platform, int domainId, Guid framGroupId)
        /// </summary>
        /// <param name="domainId">Id du domaine (Le concept doit être impérativement utilisé dans le contexte d'un domaine. Exception pour gérer les profils et les userProfiles.
        /// Ces opérations sont transverses aux domaines mais doivent bien tout de même être associées à un domaine.)</param>
        /// <returns>Le résultat de I'opération contenant la liste des User</returns>
        [OperationContract]
        BusinessResult<IEnumerable<User>> LoadUsersDirectory(int domainId);

        /// <summary>
        /// Charge un utilisateur à partir de son identifiant
        /// </summary>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <returns>Le résultat de l'opération contenant l'utilisateur s'il existe. Null sinon.</returns>
        [OperationContract]
        BusinessResult<User> LoadUserDirectory(Guid userId);

        /// <summary>
        /// Ajoute un utilisateur.
        /// </summary>
        /// <param name="user">L'utilisateur à ajouter</param>
        /// <returns>Le résultat de l'opération contenant l'identifiant de l'utilisateur ajouté</returns>
        [OperationContract]
        /// <param name="farmGroupId">Optionnel. L'id du site propriétaire de l'utilisateur. Doit être rempli pour mode multi-sites</param> 
        BusinessResult<Guid> AddUser(Guid? farmGroupId, POUser user);

        /// <summary>
        /// Ajoute un utilisateurdirectory a travérs le concept user directory de Labhab
        /// </summary>
        /// <param name="user">L'utilisateur converti en format de User directory de Labhab</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddUserDirectory(POUser user);

        /// <summary>
        /// Met à jour un utilisateur.
        /// </summary>
        /// <param name="user">L'utilisateur à mettre à jour</param>
        /// <returns>Le résultat de l'opération contenant l'identifiant de l'utilisateur mis à jour</returns>
        [OperationContract]
        /// <param name="farmGroupId">Optionnel. L'id du site propriétaire de l'utilisateur. Doit être rempli pour mode multi-sites</param> 
        BusinessResult<Guid> UpdateUser(Guid? farmGroupId, POUser user);

        /// <summary>
        /// Supprime des utilisateurs.
        /// </summary>
        /// <param name="userIds">Les identifiants des utilisateurs à supprimer</param>
        /// <returns>Le résultat de l'opération contenant les identifiants des utilisateurs n'ayant pas été supprimés</returns>
        [OperationContract]
        /// <param name="farmGroupId">Optionnel. L'id du site propriétaire de l'utilisateur. Doit être rempli pour mode multi-sites</param> 
        BusinessResult<List<Guid>> DeleteUsers(Guid? farmGroupId, List<Guid> userIds, Guid currentUserId);

        /// <summary>
        /// Vérifier pour un UserDirectory, s’il a déjà un user.
        /// </summary>
        /// <param name="userDirectoryId">L'id de l'utilisateur</param>
        /// <returns>Vrai s'il exist un user avec UserDirectoryId fourni</returns>
        [OperationContract]
        BusinessResult<bool> ExistUserByUserDirectoryId(Guid userDirectoryId);

        /// <summary>
        /// Mutli-sites.. Pour chaque Id de UserDirectory passé, vérifier généraliser s’il a déjà un user associé dans le PortFolio.
        /// Retour :Doit retourner la liste des Id de UserDirectory où il y à déjà des users.
        /// </summary>
        /// <param name="userDirectoryIds">L'ids des users</param>
        /// <returns>Une liste de guid des users directory qui existent déjà</returns>
        [OperationContract]
     
        BusinessResult<List<Guid>> ExistUsersByUserDirectoryIds(List<Guid> userDirectoryIds);

        /// <summary>
        /// Retourne le nombre d'utilisateurs dans Volume.
        /// </summary>
        /// <returns>Le résultat de l'opération contenant le nombre d'utilisateurs enregistrés pour un domaine</returns>
        [OperationContract]
        BusinessResult<int> GetVolumeUsersNumber();
    }
}
