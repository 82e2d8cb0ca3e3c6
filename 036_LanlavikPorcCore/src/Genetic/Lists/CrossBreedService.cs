#region Imports

using System;
using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Preferences;

#endregion

namespace Lanlavik.Porc.Core.Genetic.Lists
{
    /// <summary>
    /// Service des croisements
    /// </summary>
    public class CrossBreedService : ServiceBase, ICrossBreedService
    {
        #region Public Methods

        /// <summary>
        /// Récupération de la liste des croisements de la FU
        /// </summary>
        /// <param name="productionUnitId">identifiant de la FU</param>
        /// <param name="withRepository">avec ou sans le référentiel</param>
        /// <returns>la liste des croisements de la FU</returns>
        public BusinessResult<List<CrossBreed>> LoadCrossBreeds(Guid productionUnitId, bool withRepository)
        {
            // Every data call is scoped to the current caller's domain, taken from the service
            // context rather than from a parameter.
            return CrossBreedDal.LoadCrossBreeds(ServiceContext.Current.DomainId, productionUnitId, withRepository);
        }

        /// <summary>
        /// Récupération d'un croisement de la FU
        /// </summary>
        /// <param name="crossBreedId">identifiant du croisement</param>
        /// <param name="withRepository">avec ou sans le référentiel</param>
        /// <returns>le croisement de la FU</returns>
        public BusinessResult<CrossBreed> LoadCrossBreed(Guid crossBreedId, bool withRepository)
        {
            return CrossBreedDal.LoadCrossBreed(ServiceContext.Current.DomainId, crossBreedId, withRepository);
        }

        /// <summary>
        /// Ajout d'un croisement
        /// </summary>
        /// <param name="specificationId">Identifiant de l'exploitation</param>
        /// <param name="crossBreed">Le croisement à ajouter</param>
        /// <returns>le résultat</returns>
        public BusinessResult AddCrossBreed(int specificationId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed)
        {
            var result = new BusinessResult();
            // The farm's input preferences must load before anything is written because the data
            // layer needs them. If they fail to load, nothing is added and the failure is
            // returned.
            BusinessResult<PreferenceInputFarm> resultLoad = new PreferenceService().LoadPreferenceInputFarm(specificationId, farmId);
            result.Merge(resultLoad);
            if (result.IsSuccess)
            {
                // A single crossbreed is wrapped in a one-item list so that it goes through the
                // same batch add as the list overload.
                result.Merge(CrossBreedDal.AddCrossBreeds(ServiceContext.Current.DomainId, farmId, productionUnitId, new List<CrossBreed> { crossBreed }, resultLoad.Value));
            }
            return result;
        }

        /// <summary>
        /// Ajout d'une liste de croisements
        /// </summary>
        /// <param name="specificationId">Identifiant de l'exploitation</param>
        /// <param name="crossBreeds">plusieurs croisements à ajouter</param>
        /// <returns>le résultat</returns>
        public BusinessResult<List<CrossBreed>> AddCrossBreeds(int specificationId, Guid farmId, Guid productionUnitId, List<CrossBreed> crossBreeds)
        {
            // The value starts as an empty list, so a caller still gets a non-null list when the
            // preference load fails.
            BusinessResult<List<CrossBreed>> result = new BusinessResult<List<CrossBreed>>() { Value = new List<CrossBreed>() };
            BusinessResult<PreferenceInputFarm> resultLoad = new PreferenceService().LoadPreferenceInputFarm(specificationId, farmId);
            result.Merge(resultLoad);
            if (result.IsSuccess)
            {
                // On success the whole result is replaced by the data layer's result. Only its
                // messages and list are returned, not those merged from the preference load.
                result = CrossBreedDal.AddCrossBreeds(ServiceContext.Current.DomainId, farmId, productionUnitId, crossBreeds, resultLoad.Value);
            }
            return result;
        }

        /// <summary>
        /// Modification d'un croisement
        /// </summary>
        /// <param name="crossBreed">Le croisement à modifier</param>
        /// <returns>le résultat</returns>
        public BusinessResult UpdateCrossBreed(int specificationId, Guid farmId, Guid productionUnitId, CrossBreed crossBreed)
        {
            var result = new BusinessResult();
            BusinessResult<PreferenceInputFarm> resultLoad = new PreferenceService().LoadPreferenceInputFarm(specificationId, farmId);
            result.Merge(resultLoad);
            if (result.IsSuccess)
            {
                // On success the result is replaced by the data layer's update result, the same
                // way as in the list add.
                result = CrossBreedDal.UpdateCrossBreed(ServiceContext.Current.DomainId, farmId, productionUnitId, crossBreed, resultLoad.Value);
            }
            return result;
        }

        /// <summary>
        /// Suppression d'un croisement
        /// </summary>
        /// <param name="ids">Les ids des croisements à supprimer</param>
        /// <returns>le résultat</returns>
        public BusinessResult DeleteCrossBreeds(List<Guid> ids)
        {
            // Deletion is scoped to the current domain, so ids belonging to another domain are
            // passed through with that domain id.
            return CrossBreedDal.DeleteCrossBreeds(ServiceContext.Current.DomainId, ids);
        }

        /// <summary>
        /// Loads the repository cross breeds.
        /// </summary>
        /// <param name="repositoryId">The repository id.</param>
        /// <returns>BusinessResult.</returns>
        public BusinessResult<List<RepositoryCrossBreed>> LoadRepositoryCrossBreeds(Guid repositoryId, Guid? farmId)
        {
            // Récupération des croisements
            BusinessResult<List<RepositoryCrossBreed>> result = CrossBreedDal.LoadRepositoryCrossBreeds(repositoryId);
            // Linking to farm breeds only happens when a farm is given. With a null or empty farm
            // id the reference crossbreeds are returned exactly as the data layer loaded them.
            if (result.IsSuccess && !GuidHelper.IsNullOrEmpty(farmId))
            {
                // Récupération des liens entre les entités référentielles et les entités du domaine
                BusinessResult<Dictionary<RepositoryConceptEntityKey, List<Guid>>> resultLink = BreedDal.LoadRepositoryBreedBreedLinks(ServiceContext.Current.DomainId, repositoryId, farmId);
                result.Merge(resultLink);
                // Linking is skipped when the link load failed or returned no links. In both cases
                // the list is returned without farm breed ids.
                if (result.IsSuccess && !resultLink.Value.IsNullOrEmpty())
                {
                    foreach (RepositoryCrossBreed crossBreed in result.Value)
                    {
                        // A reference breed is mapped to a farm breed only when exactly one farm
                        // breed is linked to it. With no link or with several links the choice
                        // would be ambiguous, so the crossbreed keeps whatever breed id it already
                        // had.
                        if (resultLink.Value.ContainsKey(crossBreed.ChildRepositoryBreedId) && resultLink.Value[crossBreed.ChildRepositoryBreedId].Count == 1)
                        {
                            crossBreed.ChildBreedId = resultLink.Value[crossBreed.ChildRepositoryBreedId][0];
                        }

                        // The father and mother breeds below follow the same single-link rule as
                        // the child breed, each checked on its own. One parent can therefore be
                        // mapped while the other is not.
                        if (resultLink.Value.ContainsKey(crossBreed.FatherRepositoryBreedId) && resultLink.Value[crossBreed.FatherRepositoryBreedId].Count == 1)
                        {
                            crossBreed.FatherBreedId = resultLink.Value[crossBreed.FatherRepositoryBreedId][0];
                        }

                        if (resultLink.Value.ContainsKey(crossBreed.MotherRepositoryBreedId) && resultLink.Value[crossBreed.MotherRepositoryBreedId].Count == 1)
                        {
                            crossBreed.MotherBreedId = resultLink.Value[crossBreed.MotherRepositoryBreedId][0];
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// load the breeds for the cross update
        /// </summary>
        /// <param name="repositoryId">Id du référentiel</param>
        public BusinessResult<List<RepositoryBreed>> LoadRepositoryBreedsInCrossBreed(Guid repositoryId)
        {
            // Breed names are loaded for the caller's two-letter language code and country, so the
            // same repository can return different labels for each user.
            return CrossBreedDal.LoadRepositoryBreedsInCrossBreed(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        /// <summary>
        /// Sauvegarde du dernier référentiel choisi pour le croisement
        /// </summary>
        /// <param name="productionUnitId">Id de la production</param>
        /// <param name="repositoryId">Id du référentiel</param>
        public BusinessResult SaveLastRepository(Guid productionUnitId, Guid repositoryId)
        {
            // Only one last repository is kept per production unit, and it is overwritten on each
            // save.
            return CrossBreedDal.SaveLastRepository(productionUnitId, repositoryId);
        }


        /// <summary>
        /// charger le dernier répertoire choisi pour le croisement
        /// </summary>
        /// <param name="productionUnitId">Id de la production </param>
        public BusinessResult<Guid> LoadLastRepository(Guid productionUnitId)
        {
            return CrossBreedDal.LoadLastRepository(productionUnitId);
        }

        #endregion
    }
}
