namespace Lanlavik.Porc.Core.Breeding.Lists {

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    /// <summary>
    /// Contract for covering types, following the same pattern as the breed contract. The
    /// isToCreate default on ImportCoveringTypes is C# only. WCF metadata does not carry it, so
    /// generated clients must send the value themselves.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des types de couverture
    /// </summary>
    public interface ICoveringTypeService : IServiceBase {
        /// <summary>
        /// part selects which portion of the farm's covering types is loaded.
        /// </summary>
        [OperationContract]
        BusinessResult<List<CoveringType>> LoadCoveringTypes(Guid farmId, CoveringTypePart part);

        [OperationContract]
        BusinessResult<CoveringType> LoadCoveringType(Guid id);

        [OperationContract]
        BusinessResult AddCoveringType(Guid farmId, CoveringType coveringType);

        [OperationContract]
        BusinessResult AddCoveringTypes(Guid farmId, List<CoveringType> coveringTypes);

        [OperationContract]
        BusinessResult UpdateCoveringType(Guid farmId, CoveringType coveringType);

        /// <summary>
        /// Supprime les types de couverture.
        /// </summary>
        /// <param name="coveringTypeIds">Identifiants des types de couverture</param>
        /// <returns>Identifiants types de couverture non supprimables parce que servant déjà sur des entités</returns>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteCoveringTypes(List<Guid> coveringTypeIds);

        [OperationContract]
        BusinessResult<List<RepositoryCoveringType>> LoadRepositoryCoveringTypes(Guid repositoryId);

        /// <summary>
        /// Importer les noms des types de couverture à partir des codes provenant du référentiel
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="coveringTypeCodes">Code des types de couverture à importer</param>
        /// <param name="language">Code de la langue (ex : "fr")</param>
        /// <param name="country">Code pays (ex : "FR")</param>
        /// <param name="isToCreate">A true si il faut créer l'entité à partir du référentiel sinon, il faut seulement ajouter ses traductions et mettre à jour ses champs provenant du référentiel</param>
        [OperationContract]
        BusinessResult<Dictionary<String, List<Guid>>> ImportCoveringTypes(Guid farmId, Guid? repositoryId, IEnumerable<String> coveringTypeCodes, string language, string country, bool isToCreate = true);
    }
}
