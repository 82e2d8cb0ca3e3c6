namespace Lanlavik.Porc.Core.Breeding.Lists {

    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    /// <summary>
    /// Contract for the farm's breed list and for its links to breeds from the reference data.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des races.
    /// </summary>
    public interface IBreedService : IServiceBase {
        /// <summary>
        /// breedPart selects which portion of the farm's breeds is loaded.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Breed>> LoadBreeds(Guid farmId, BreedPart breedPart);

        [OperationContract]
        BusinessResult<Breed> LoadBreed(Guid id);

        [OperationContract]
        BusinessResult AddBreed(Guid farmId, Breed breed);

        [OperationContract]
        BusinessResult AddBreeds(Guid farmId, List<Breed> breeds);


        /// <summary>
        /// Ajout des races du référentiel dans l'élevage
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="repositoryBreedIds">Dictionnaire des code et id des races du référentiel qu'il faut dupliquer dans l'élevage</param>
        [OperationContract]
        BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> AddRepositoryBreeds(Guid farmId, List<RepositoryConceptEntityKey> repositoryBreedIds);

        [OperationContract]
        BusinessResult UpdateBreed(Guid farmId, Breed breed);

        /// <summary>
        /// Returns a list of ids, which suggests that some breeds may be left undeleted. Look at
        /// the returned ids rather than assuming every requested breed was removed.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> DeleteBreeds(List<Guid> breedIds);

        [OperationContract]
        BusinessResult<List<RepositoryBreed>> LoadRepositoryBreeds(Guid repositoryId);

        [OperationContract]
        BusinessResult<List<RepositoryPigBreedingOrganization>> LoadRepositoryPigBreedingOrganizations(Guid repositoryId);

        /// <summary>
        /// Charger la liste des résultats des tables de passages des races FNAP du référentiel
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="farmId">Identifiant de l'élevage</param>
        [OperationContract]
        BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> LoadRepositoryBreedBreedLinks(Guid repositoryId, Guid? farmId);

        /// <summary>
        /// Importer les noms des races à partir des codes des races du référentiel
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        /// <param name="breedCodes">Code des races à importer</param>
        /// <param name="language">Code de la langue (ex : "fr")</param>
        /// <param name="country">Code pays (ex : "FR")</param>
        /// <param name="isBreedToCreate">A true si la race doit créée dans l'élevage à partir du référentiel</param>
        [OperationContract]
        BusinessResult<Dictionary<String, List<Guid>>> ImportBreeds(Guid farmId, Guid? repositoryId, IEnumerable<String> breedCodes, string language, string country, bool isBreedToCreate = true);
    }
}
