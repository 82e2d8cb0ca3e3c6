using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
    /// <summary>
    /// Service relatif à l'entité PigletMortality
    /// </summary>
    public class PigletMortalityService : ServiceBase, IPigletMortalityService
    {
        #region IPigletMortalityService Members

        /// <summary>
        /// Chargement des causes mortalité porcelet
        /// </summary>
        /// <param name="farmGroupId">GUID du groupe d'élevage</param>
        /// <param name="farmId">GUID de l'élevage</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<PigletMortalityLoaded> LoadPigletMortalitiesLoaded(Guid farmGroupId, Guid farmId)
        {
            // Both lists start empty, so callers get non-null collections even when a load fails.
            var result = new BusinessResult<PigletMortalityLoaded> { Value = new PigletMortalityLoaded() { PigletMortalities = new List<PigletMortality>(), FarmIds = new List<Guid>() } };
            // The causes are filtered only by domain and farm, not by farm group. The farm group
            // is used only for the farm list below.
            var returnLoad = PigletMortalityDal.LoadPigletMortalities(ServiceContext.Current.DomainId, farmId, PigletMortalityPart.Base);
            result.Merge(returnLoad);
            // The farm list is loaded only when the causes loaded, so a failed first load leaves
            // FarmIds empty.
            if (result.IsSuccess)
            {
                result.Value.PigletMortalities.AddRange(returnLoad.Value);

                BusinessResult<List<Guid>> returnFarms = PigletMortalityDal.LoadFarmsWithPigletsMortality(ServiceContext.Current.DomainId, farmGroupId, farmId);
                result.Merge(returnFarms);
                // This tests the farm load alone because result already holds the success of the
                // cause load.
                if (returnFarms.IsSuccess)
                {
                    result.Value.FarmIds.AddRange(returnFarms.Value);
                }
            }
            return result;
        }

        /// <summary>
        /// Chargement des causes mortalité porcelet
        /// </summary>
        /// <param name="farmId">GUID de l'élevage</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<PigletMortality>> LoadPigletMortalities(Guid farmId)
        {
            return PigletMortalityDal.LoadPigletMortalities(ServiceContext.Current.DomainId, farmId, PigletMortalityPart.Base);
        }

        /// <summary>
        /// Ajoute une liste de causes de mortalité porcelet
        /// </summary>
        /// <param name="farmId">GUID de l'élevage</param>
        /// <param name="pigletMortalities">liste de causes de mortalité porcelet à ajouter</param>
        /// <returns>BusinessResult contenant les nouvelles informations des causes de mortalité porcelet ajoutée(id ...)</returns>
        public BusinessResult AddPigletMortalities(Guid farmId, List<PigletMortality> pigletMortalities)
        {
            // CheckData runs before any write, so an invalid item blocks the whole batch and
            // nothing is added.
            BusinessResult result = PigletMortalityDal.CheckData(ServiceContext.Current.DomainId, farmId, pigletMortalities);
            if (result.IsSuccess)
            {
                result.Merge(PigletMortalityDal.AddPigletMortalities(ServiceContext.Current.DomainId, farmId, pigletMortalities));
            }
            return result;
        }

        /// <summary>
        /// Modifie une cause de mortalité de porcelet
        /// </summary>
        /// <param name="farmId">GUID de l'élevage</param>
        /// <param name="pigletMortality">Informations de la cause mortalité porcelet à modifier</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult UpdatePigletMortality(Guid farmId, PigletMortality pigletMortality)
        {
            // The single cause is wrapped in a list so the same CheckData rules as for an addition
            // apply.
            var pigletMortalities = new List<PigletMortality>();
            pigletMortalities.Add(pigletMortality);
            BusinessResult result = PigletMortalityDal.CheckData(ServiceContext.Current.DomainId, farmId, pigletMortalities);
            if (result.IsSuccess)
            {
                // The update runs only when validation passed, and its messages join the
                // validation result.
                result.Merge(PigletMortalityDal.UpdatePigletMortality(ServiceContext.Current.DomainId, farmId, pigletMortality));
            }
            return result;
        }

        /// <summary>
        /// Supprime les causes de mortalité de porcelet dont les Guid ont été passé en param
        /// </summary>
        /// <param name="deletedIds">Liste de guid à supprimer</param>
        /// <returns>BusinessResult </returns>
        public BusinessResult<List<Guid>> DeletePigletMortalities(List<Guid> deletedIds)
        {
            // Deletion is limited to the current domain, with no farm filter.
            return PigletMortalityDal.DeletePigletMortalities(ServiceContext.Current.DomainId, deletedIds);
        }

        /// <summary>
        /// Chargement des causes de mortalité porcelet du référentiel
        /// </summary>
        /// <param name="repositoryId">Id du référentiel</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult<List<RepositoryPigletMortality>> LoadRepositoryPigletMortalities(Guid repositoryId)
        {
            // Labels from the catalogue follow the caller's two-letter language and country from
            // the service context.
            return PigletMortalityDal.LoadRepositoryPigletMortalities(repositoryId, ServiceContext.Current.Language.TwoLetterISOLanguageName, ServiceContext.Current.Country);
        }

        /// <summary>
        /// Vérifie que les identifiants causes de mortalité porcelet sont correctes
        /// </summary>
        /// <param name="pigletMortalityValues">liste des infos des évènements CDP porcelet</param>
        /// <returns>BusinessResult</returns>
        public BusinessResult CheckPigletMortalities(List<PigletMortalityValue> pigletMortalityValues)
        {
            // Reports success when no value carries a cause identifier, including an empty input
            // list, since no load is made then. A null list is not handled.
            var result = new BusinessResult();
            BusinessResult<List<PigletMortality>> loadReturn = new BusinessResult<List<PigletMortality>>();
            // Values without a cause (null or empty Guid) are skipped, and Distinct keeps one
            // query per identifier even when many losses share a cause.
            List<Guid> pigletMortalityIds = pigletMortalityValues.Where(item => !Lanlavik.GuidHelper.IsNullOrEmpty(item.PigletMortalityId)).Select(item => item.PigletMortalityId.Value).Distinct().ToList();
            if (!Lanlavik.Data.EnumerableHelper.IsNullOrEmpty(pigletMortalityIds))
            {
                loadReturn = PigletMortalityDal.LoadPigletMortalities(ServiceContext.Current.DomainId, pigletMortalityIds, PigletMortalityPart.Base);
                result.Merge(loadReturn);
                if (result.IsSuccess)
                {
                    foreach (var pigletMortalityId in pigletMortalityIds)
                    {
                        // A missing cause identifier produces one error per loss that references
                        // it. For example, two losses pointing to the same unknown Guid yield two
                        // errors, each bound to its own PigletMortalityId.
                        if (loadReturn.Value.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, pigletMortalityId)) == null)
                        {
                            foreach (var pigletMortalityValue in pigletMortalityValues.Where(item => GuidHelper.IsEqual(item.PigletMortalityId, pigletMortalityId)))
                            {
                                result.AddError(() => pigletMortalityValue.PigletMortalityId, BusinessErrorKindsCore.PigletMortalityValue.PigletMortalityInvalid, "Core.Breeding.PigletMortalityValues.Errors.PigletMortalityCodeUnknown");
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Chargement des CDP porcelets
        /// </summary>
        /// <param name="breedingEventIds">Ids des CDP porcelets à charger</param>
        /// <returns>BusinessResult list PigletMortalityValue </returns>
        public BusinessResult<Dictionary<Guid, List<PigletMortalityValue>>> LoadPigletMortalityValues(List<Guid> breedingEventIds)
        {
            // Values are grouped per breeding event id in the returned dictionary.
            return PigletMortalityDal.LoadPigletMortalityValues(ServiceContext.Current.DomainId, breedingEventIds, false);
        }

        #endregion
    }
}
