using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    /// <summary>
    /// Service concernant les ecartscolletifs
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ICollectivePeriodResultService : IServiceBase
    {
        /// <summary>
        /// Charger les écarts collectifs périodes.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="filter">Filtre des écarts collectifs.</param>
        /// <param name="calculationKind">Calcul réalisé ou cible.</param>
        /// <param name="nbRecord">Nombre de lignes maximum</param>
        /// <param name="firstProductionUnitId">Première ligne de la page</param>
        /// <param name="today">Date du jour</param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, LoadedCollectivePeriodResult> LoadCollectivePeriodResults(int specificationId, FilterCollectivePeriodResult filter, BreedingCalculationKind calculationKind, int nbRecord, Guid? firstProductionUnitId, DateTime today);

        /// <summary>
        /// Charger les élevages pour la fiche de travail.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param>
        /// <param name="userId">Identifiant de l'utilisateur qui demande le chargement</param>
        /// <param name="profileId">Identiant du profil de l'utilisateur actif.</param>
        [OperationContract]
        BusinessResult<List<CollectivePeriodResultProductionUnit>> LoadCollectivePeriodResultProductionUnits(Guid? farmGroupId, Guid userId, Guid profileId);

        /// <summary>
        /// Charger les ids des unités de production des porte-feuilles des utilisateurs.
        /// </summary>
        /// <param name="userIds">Identifiants des utilisateurs</param>
        [OperationContract]
        BusinessResult<List<Guid>> LoadUserPortFolios(List<Guid> userIds);

        /// <summary>
        /// Charger les plages de dates d'observation pour chaque élevage.
        /// </summary>
        /// <param name="farmGroupId">Identifiant du groupe d'exploitations.</param>
        /// <param name="userId">Identifiant de l'utilisateur qui demande l'export.</param>
        /// <param name="profileId">Identifiant de son profil utilisateur.</param>
        [OperationContract]
        BusinessResult<Dictionary<Guid, DateTimeInterval>> LoadObservationDates(Guid? farmGroupId, Guid userId, Guid profileId);

        /// <summary>
        /// Charger les identifiants des élevages contenant des truies associées à une race variante des races sélectionnées.
        /// </summary>
        /// <param name="repositoryBreedIds">Races</param>
        [OperationContract]
        BusinessResult<List<Guid>> LoadProductionUnitWithBreedLinkedWithRepositoryBreeds(List<RepositoryConceptEntityKey> repositoryBreedIds);
        

        /// <summary>
        /// Charger les valeurs par défaut ecarts collectifs périodes.
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur.</param>
        /// <param name="farmGroupId">Identifiant de l'exploitation.</param>
        [OperationContract]
        BusinessResult<FilterCollectivePeriodResultDefaultValue> LoadDefaultValue(Guid userId, Guid? farmGroupId);

        /// <summary>
        /// Enregistrer les valeurs par défaut ecarts collectifs périodes.
        /// </summary>
        /// <param name="filter">Critères de filtre.</param>
        /// <param name="userId">Identifiant de l'utilisateur.</param>
        [OperationContract]
        BusinessResult SaveDefaultValue(FilterCollectivePeriodResultDefaultValue filter, Guid userId);
    }
}
