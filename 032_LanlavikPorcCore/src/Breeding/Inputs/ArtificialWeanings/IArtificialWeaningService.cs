using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Filters;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Service relatif aux sevrages artificiels.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IArtificialWeaningService : IServiceBase
    {
        /// <summary>
        /// Charge les sevrages artificiels en fonction des filtres de périodes 
        /// et de l'unité de production. 
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Critère de filtre sur la période et la truie</param>
        /// <returns>Le résultat de l'opération contenant la liste des truies et de leurs évènements correspondants</returns>
        [OperationContract]
        BusinessResult<List<ArtificialWeaning>> LoadArtificialWeanings(System.Guid productionUnitId, FilterPeriodArtificialWeaning filter);

        /// <summary>
        /// Charge les bandes du filtre de périodes des sevrages artificiels
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <returns>Le résultat de l'opération contenant les identifiants des bandes d'un filtre de périodes des sevrages artificiels</returns>
        [OperationContract]
        BusinessResult<List<Guid>> LoadArtificialWeaningBatches(System.Guid productionUnitId);

        /// <summary>
        /// Ajoute un sevrage artificiel
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="artificialWeaning">Sevrage artificiel à ajouter</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult AddArtificialWeaning(int specificationId, System.Guid farmId, Guid productionUnitId, ArtificialWeaning artificialWeaning);

        /// <summary>
        /// Met à jour un sevrage artificiel
        /// </summary>
        /// <param name="specificationId">L'id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="artificialWeaning">Sevrage artificiel à mettre à jour</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult UpdateArtificialWeaning(int specificationId, System.Guid farmId, Guid productionUnitId, ArtificialWeaning artificialWeaning);

        /// <summary>
        /// Supprime les sevrages artificiels d'une unité de production.
        /// </summary>
        /// <param name="artificialWeaningIds">Les identifiants des sevrages artificiels à supprimer</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult DeleteArtificialWeanings(List<Guid> artificialWeaningIds);

        /// <summary>
        /// Charger les valeurs de défaut pour les sevrages artificiels
        /// </summary>
        /// <param name="farmId">L'identifiant de la ferme</param>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <returns>Les valeurs de défaut pour les sevrages artificiels</returns>
        [OperationContract]
        BusinessResult<DefaultValueArtificialWeaning> LoadDefaultValues(System.Guid farmId, System.Guid productionUnitId, System.Guid userId);

        /// <summary>
        /// Sauvegarder les valeurs de défaut pour les sevrages artificiels
        /// </summary>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs de défaut</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueArtificialWeaning defaultValue);
    }
}
