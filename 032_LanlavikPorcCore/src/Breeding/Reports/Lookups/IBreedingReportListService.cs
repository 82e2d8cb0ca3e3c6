using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    /// <summary>
    /// Service concernant la liste des sélections rapports de naissages.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBreedingReportListService : IServiceBase
    {
        /// <summary>
        /// Charger la liste des truies à couvrir.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité production.</param>
        /// <param name="nbMax">Nombre max d'enregistrement retournés.</param>
        /// <param name="firstBreederId">Identifiant de la première truie de la liste (Utilisé pour le pagination). </param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>> LoadSowsToCover(Guid productionUnitId, int nbMax, Guid? firstBreederId);


        /// <summary>
        /// Charger la liste des truies à mettre bas.
        /// </summary>
        /// <param name="productionUnitId">Identifiant de l'unité production.</param>
        /// <param name="nbMax">Nombre max d'enregistrement retournés.</param>
        /// <param name="firstBreederId">Identifiant de la première truie de la liste (Utilisé pour le pagination). </param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<BreedingReportSowToFarrow>> LoadSowsToFarrow(Guid productionUnitId, int nbMax, Guid? firstBreederId);


        /// <summary>
        /// Charger les résultats truies (Cibles / Réalisés).
        /// </summary>
        /// <param name="farmId">Identifiant de l'exploitation.</param>
        /// <param name="filter">Filtre.</param>
        /// <param name="nbMax">Nombre max d'enregistrement retournés.</param>
        /// <param name="firstBreederId">Identifiant de la première truie de la liste (Utilisé pour le pagination). </param>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<SowResult>> LoadSowResults(Guid farmId, SowFilterResult filter, int nbMax, Guid? firstBreederId);
    }
}
