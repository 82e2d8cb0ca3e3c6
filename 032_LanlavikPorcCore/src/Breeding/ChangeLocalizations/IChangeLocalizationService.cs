using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Service relatif aux localisations des truies.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IChangeLocalizationService : IServiceBase
    {
        /// <summary>
        /// Enregistre un changement de localisation sur des truies passées en paramètre 
        /// </summary>
        /// <param name="productionUnitId">Unité de productions</param>
        /// <param name="localizationSows">Liste des truies  dont on souhaite changer la localisation</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateSowsLocalization(Guid productionUnitId, List<ChangeLocalization> localizationSows);

        /// <summary>
        /// Charge les truies et verrats pour un filtre donné d'une unité de production
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="text">Filtre sur le numéro ou code truie</param>
        /// <param name="nb">Nombre de truies à afficher</param>
        /// <returns>Les truies chargées</returns>
        [OperationContract(Name = "A")]
        BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, string text, int nb);

        /// <summary>
        /// Charge les truies et verrats pour une liste d'ids donnés d'une unité de production
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="ids">Ids des truies et verrats</param>        
        /// <returns>Les truies et verrats chargés</returns>
        [OperationContract(Name = "B")]
        BusinessResult<List<ChangeLocalizationSow>> LoadSows(Guid productionUnitId, List<Guid> ids);
    }
}
