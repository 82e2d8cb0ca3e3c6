using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.Results.SowInputDelays;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.BreedingResults
{
    /// <summary>
    /// Service concernant la mise à jour des résultats d'élevage.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBreedingResultService : IServiceBase
    {
        #region Délais de remplacement
        /// <summary>
        /// Chargement des délais de remplacement.
        /// </summary>
        /// <param name="specificationId">Id de la specification.</param>
        /// <param name="filterSowInputDelay">Filtre pour la recherche des délais de remplacements.</param>
        [OperationContract]
        BusinessResult<List<SowInputDelay>> LoadSowInputDelays(int specificationId, FilterSowInputDelay filterSowInputDelay);

        /// <summary>
        /// Chargement des valeurs par défaut des délais de remplacement.
        /// </summary>
        /// <param name="specificationId">Id de la specification.</param>
        /// <param name="productionUnitId">Id de l'élevage.</param>
        [OperationContract]
        BusinessResult<DefaultValueSowInputDelay> LoadSowInputDelaysDefaultValues(int specificationId, Guid productionUnitId);

        /// <summary>
        /// Sauvegarde les valeurs par défaut des délais de remplacement.
        /// </summary>
        /// <param name="productionUnitId">Id de l'élevage.</param>
        /// <param name="defaultValue">Valeurs par défaut.</param>
        [OperationContract]
        BusinessResult SaveSowInputDelayDefaultValue(Guid productionUnitId, DefaultValueSowInputDelay defaultValue);
        #endregion

        #region Dernires informations (Mise à jour résultat)
        /// <summary>
        /// Chargement les dernières informations.
        /// </summary>
        /// <param name="specificationId">Id de la specification.</param>
        /// <param name="productionUnitId">Id de l'élevage.</param>
        [OperationContract]
        BusinessResult<List<BreedingLastInformation>> LoadBreedingLastInformation(int specificationId, Guid productionUnitId);

        /// <summary>
        /// Charger la date du dernier sevrage.
        /// </summary>
        [OperationContract]
        BusinessResult<DateTime?> GetLastWeaningDate(IList<Guid> productionUnitIds);
        #endregion
    }
}
