using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Common;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Service relatif aux profils de post-saisie.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IPOProfileService : IServiceBase
    {
        /// <summary>
        /// Charge un profil de post-saisie à partir de son identifiant.
        /// </summary>
        /// <param name="profileId">L'identifiant du profil de post-saisie à charger</param>
        /// <returns>Le résultat de l'opération contenant le profil de post-saisie chargé s'il existe. Null sinon.</returns>
        [OperationContract]
        BusinessResult<POProfile> LoadProfile(Guid profileId);

        /// <summary>
        /// Charge la liste des profils de post-saisie associés à un utilisateur de post-saisie.
        /// </summary>
        /// <param name="userId">L'identifiant de l'utilisateur de post-saisie</param>
        /// <returns>Le résultat de l'opération contenant la liste des profils de post-saisie associés à l'utilisateur de post-saisie trouvés</returns>
        [OperationContract]
        BusinessResult<List<POUserProfile>> LoadUserProfiles(Guid userId);

        /// <summary>
        /// Charge la liste des profils de post-saisie associés à un site ou tous les profils.
        /// Les profils sont triés par nom.
        /// Charge la liste de tous les profils de post-saisie à partir du site utilisateur courant.
        /// </summary>
        /// <param name="poContext">Le contexte courant de l'utilisateur</param>
        /// <returns>Le résultat de l'opération contenant la liste des profils de post-saisie du site ou tous les profils trouvés</returns>
        [OperationContract]
        BusinessResult<List<POProfile>> LoadProfiles(POContext poContext);

        /// <summary>
        /// Ajoute un profil de post-saisie.
        /// </summary>
        /// <param name="profile">Le profil de post-saisie à ajouter</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddProfile(POProfile profile);

        /// <summary>
        /// Met à jour un profil de post-saisie.
        /// </summary>
        /// <param name="profile">Le profil de post-saisie à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateProfile(POProfile profile);

        /// <summary>
        /// Supprime une liste de profils de post-saisie à partir de leurs identifiants.
        /// </summary>
        /// <param name="profileIds">Les identifiants des profils de post-saisie à supprimer</param>
        /// <returns>Le résultat de l'opération contenant les identifiants des profils qui n'ont pas été supprimés</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteProfiles(List<Guid> profileIds);

        /// <summary>
        /// Met à jour les informations des menusitems en fonction de la license
        /// </summary>
        /// <param name="context">Le contexte courant de l'utilisateur</param>
        /// <param name="notValidFunctionNames">object de type list de string: Contient les nom de menu non autoriser</param>
        /// <returns>Le résultat de I'opération</returns>

        [OperationContract]
        BusinessResult UpdateProfileLicence(POContext context, List<string> notValidFunctionNames);
    }
}
