using System;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
    /// <summary>
    /// Service concernant les localisation du suivi
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface ILocalizationFollowUpService : IServiceBase
    {
        /// <summary>
        /// Charger le suivi d'une localisation
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="filter">Filtre de suivi de localisation.</param>
        /// <param name="today">Date du jours pour savoir si on est en phase de transition</param>
        [OperationContract]
        BusinessResult<LocalizationFollowUpLoaded> LoadLocalizationFollowUp(int specificationId, Guid productionUnitId, FilterLocalizationFollowUp filter, DateTime today);

        /// <summary>
        /// Charger les valeurs par défaut du suivi de localisation.
        /// </summary>
        /// <param name="specificationId">Identifiant de la spécification.</param>
        /// <param name="productionUnitId">Identifiant de l'élevage.</param>
        /// <param name="today">Date du jour utilisé pour le filtre d'élevage ou de groupe d'exploitations si l'utilisateur a sélectionné null « jour ».</param>
        [OperationContract]
        BusinessResult<FilterLocalizationFollowUp> LoadDefaultValue(int specificationId, Guid productionUnitId, DateTime today);
    }
}
