namespace Lanlavik.Porc.Core.Breeding.Lists {

    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common.Repositories;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    /// <summary>
    /// Contract for the piglet age groups used to record mortality. CheckPigletMortalities
    /// validates a set of values and returns no data.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des groupes d'âge pour la mortalité des porcelets.
    /// </summary>
    public interface IPigletMortalityService : IServiceBase {
        /// <summary>
        /// Loads the groups for both a farm group and a farm in one call.
        /// </summary>
        [OperationContract]
        BusinessResult<PigletMortalityLoaded> LoadPigletMortalitiesLoaded(Guid farmGroupId, Guid farmId);

        [OperationContract]
        BusinessResult<List<PigletMortality>> LoadPigletMortalities(Guid farmId);

        [OperationContract]
        BusinessResult AddPigletMortalities(Guid farmId, List<PigletMortality> pigletMortalities);

        [OperationContract]
        BusinessResult UpdatePigletMortality(Guid farmId, PigletMortality pigletMortality);

        /// <summary>
        /// Returns a list of ids, which probably identifies age groups that were not deleted. Check
        /// the returned ids after the call.
        /// </summary>
        [OperationContract]
        BusinessResult<List<Guid>> DeletePigletMortalities(List<Guid> deletedIds);

        /// <summary>
        /// Vérifier les groupes d'âge pour la mortalité des porcelets.
        /// </summary>
        /// <param name="pigletMortalityValues">Groupe d'âge pour la mortalité des porcelets</param>
        /// <returns>Résultat de l'opération</returns>
        [OperationContract]
        BusinessResult CheckPigletMortalities(List<PigletMortalityValue> pigletMortalityValues);

        /// <summary>
        /// Charger la liste des groupes d'âge pour la mortalité des porcelets du référentiel
        /// </summary>
        /// <param name="repositoryId">Identifiant du référentiel</param>
        [OperationContract]
        BusinessResult<List<RepositoryPigletMortality>> LoadRepositoryPigletMortalities(Guid repositoryId);

        /// <summary>
        /// Charger la liste des groupes d'âge pour la mortalité des porcelets de la phase de génération
        /// </summary>
        /// <param name="breedingEventIds">Identifiants des phases de génération</param>
        /// <returns>Groupe d'âge par phase de génération</returns>
        [OperationContract]
        BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> LoadPigletMortalityValues(List<Guid> breedingEventIds);
    }
}
