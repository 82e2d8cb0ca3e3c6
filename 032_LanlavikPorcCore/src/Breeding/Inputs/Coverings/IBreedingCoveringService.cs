using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Service relatif aux saisies de monte.
    /// </summary>
    [ServiceContract]
    [StandardFaults]
    public interface IBreedingCoveringService : IServiceBase
    {
        /// <summary>
        /// Charge les saisies de monte d'une unité de production en fonction des filtres de périodes 
        /// et de l'unité de production. La période est la date de saisie de monte.
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Critère de filtre sur la période</param>
        /// <returns>Le résultat de l'opération contenant la liste des saisies de monte</returns>
        [OperationContract]
        BusinessResult<BreedingCoveringLoaded> LoadBreedingCoverings(Guid productionUnitId, FilterPeriod filter);

        /// <summary>
        /// Sauvegarde les saisies de monte 
        /// </summary>
        /// <param name="specificationId">Id de la spec</param>
        /// <param name="farmId">Id de la ferme</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="addedBreedingCoverings">Les saisies de monte à ajouter</param>
        /// <param name="updatedBreedingCoverings">Les saisies de monte à mettre à jour</param>
        /// <param name="deletedBreedingCoverings">Les saisies de monte à supprimer</param>
        /// <returns>Le résultat de l'opération contenant les id des saisies de monte ajoutées, mises à jour, supprimées</returns>
        [OperationContract]
        BusinessResult<BreedingCoveringSaved> SaveBreedingCoverings(int specificationId, Guid farmId, Guid productionUnitId,
            List<BreedingCovering> addedBreedingCoverings, List<BreedingCovering> updatedBreedingCoverings, List<BreedingCovering> deletedBreedingCoverings);

        /// <summary>
        /// Charge les truies à couvrir d'une unité de production en fonction du filtre de sélection.
        /// La liste des truies est filtrée par : période de la carrière + reproductions favorables
        /// </summary>
        /// <param name="userId">Id de l'utilisateur</param>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="filter">Critère de filtre sur les truies à couvrir</param>
        /// <param name="today">Aujourd'hui</param>
        /// <returns>Le résultat de l'opération contenant la liste des saisies de monte</returns>
        [OperationContract]
        BusinessResult<List<SowToCover>> LoadSowsToCover(Guid userId, Guid productionUnitId, CoveringSowParams filter, DateTime today);

        /// <summary>
        /// Charge les truies chargées avec un text
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>
        /// <param name="text">Texte recherché</param>
        /// <param name="nb">Nombre d'enregistrements récupéré</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract(Name = "A")]
        BusinessResult<List<CoveringSow>> LoadCoveringSows(System.Guid productionUnitId, string text, int nb);

        /// <summary>
        /// Charge les truies à partir d'une liste d'ids
        /// </summary>
        /// <param name="productionUnitId">Id de l'unité de production</param>        
        /// <param name="ids">Ids des truies recherchées</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract(Name = "B")]
        BusinessResult<List<CoveringSow>> LoadCoveringSows(System.Guid productionUnitId, List<Guid> ids);

        /// <summary>
        /// Charger les valeurs de défaut de saisies de monte
        /// </summary>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <returns>Les valeurs de défaut de saisie de monte</returns>
        [OperationContract]
        BusinessResult<DefaultValueBreedingCoveringLoaded> LoadDefaultValues(System.Guid productionUnitId, System.Guid userId);

        /// <summary>
        /// Sauvegarder des valeurs de défaut de saisie de monte
        /// </summary>
        /// <param name="productionUnitId">L'identifiant de l'unité de production</param>
        /// <param name="userId">L'identifiant de l'utilisateur</param>
        /// <param name="defaultValue">Valeurs de défaut</param>
        /// <returns>Le résultat de l'opération</returns>
        [OperationContract]
        BusinessResult SaveDefaultValue(System.Guid productionUnitId, System.Guid userId, DefaultValueBreedingCovering defaultValue);
    }
}
