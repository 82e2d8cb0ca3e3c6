namespace Lanlavik.Porc.Core.Breeding.Lists {

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;

    /// <summary>
    /// Contract for culling causes. Unlike the breed and covering-type imports, ImportCullingCauses
    /// takes a concrete List of codes. Its isToCreate default applies only to callers compiled
    /// against this interface.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des causes de réforme.
    /// </summary>
    public interface ICullingCauseService : IServiceBase {

        [OperationContract]
        BusinessResult<List<CullingCause>> LoadCullingCauses(Guid farmId, CullingCausePart part);

        [OperationContract]
        BusinessResult<CullingCause> LoadCullingCause(Guid id);

        [OperationContract]
        BusinessResult AddCullingCause(Guid farmId, CullingCause cause);

        [OperationContract]
        BusinessResult AddCullingCauses(Guid farmId, List<CullingCause> causes);


        [OperationContract]
        BusinessResult UpdateCullingCause(Guid farmId, CullingCause cause);

        /// <summary>
        /// Returns a list of ids, which probably identifies causes that were kept because they are
        /// in use. Check the returned ids after the call.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteCullingCauses(List<Guid> ids);

        [OperationContract]
        BusinessResult<List<RepositoryCullingCause>> LoadRepositoryCullingCauses(Guid repositoryId);

        /// <summary>
        /// Importer les libellés des codes des causes de reforme provenant du référentiel
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="repositoryId">Identifiant référentiel</param>
        /// <param name="cullingCauseCodes">Code des des causes de réforme</param>
        /// <param name="language">Code de la langue (ex : "fr")</param>
        /// <param name="country">Code pays (ex : "FR")</param>
        /// <param name="isToCreate">A true si il faut créer l'entité à partir du référentiel sinon, il faut seulement ajouter ses traductions et mettre à jour ses champs provenant du référentiel</param>
        [OperationContract]
        BusinessResult<Dictionary<String, List<Guid>>> ImportCullingCauses(Guid farmId, Guid? repositoryId, List<String> cullingCauseCodes, string language, string country, bool isToCreate = true);
    }
}
