/*
 * Holds the remark categories of one farm in an application-scoped full cache and answers category
 * queries from it. PreloadAsync hands the farm id to the cache, whose static loader reads it back
 * and fetches every category for that farm in a single service call; Clear empties the cache.
 * LoadRemarksCategories filters the cached values by concept and sub-concept, and
 * LoadRemarksCategory fetches one category by id. RemarkDataProvider calls LoadRemarksCategory for
 * each Animal remark that has a category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Remarks
{
    public class RemarksCategoryDataProvider : BusinessDataProviderBase
    {
        public static readonly BusinessDataProviderDescription<RemarksCategoryDataProvider> Description =
            new BusinessDataProviderDescription<RemarksCategoryDataProvider>(Lanlavik.ComponentModel.ObjectScope.Application);

        /// <summary>
        /// The description is static, so all instances resolved through InstanceFor share the same
        /// loader binding.
        /// </summary>
        private static AsyncFullCacheDescription<Guid, RemarksCategory> _remarksCategoryCacheDescription =
            new AsyncFullCacheDescription<Guid, RemarksCategory>(Lanlavik.ComponentModel.ObjectScope.Application,
                                                             LoadRemarksCategories);

        private AsyncFullCache<Guid, RemarksCategory> RemarksCategoryCache
        {
            get
            {
                return InstanceFor(_remarksCategoryCacheDescription);
            }
        }

        /// <summary>
        /// Supprime toutes les entrées du cache local.
        /// </summary>
        public void Clear()
        {
            Lanlavik.Diagnostics.Trace.WriteLine("Reset du cache des catégories de remarque", Lanlavik.Diagnostics.TraceLevel.Verbose);
            RemarksCategoryCache.Clear();
        }

        /// <summary>
        /// Effectue un chargement asynchrone du contenu du cache.
        /// </summary>
        public void PreloadAsync(Guid farmId)
        {
            Lanlavik.Diagnostics.Trace.WriteLine(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Demande de chargement du cache des catégories de remarque - {0}", farmId), Lanlavik.Diagnostics.TraceLevel.Verbose);
            RemarksCategoryCache.PreloadAsync(farmId);
        }

        /// <summary>
        /// Reads back the farm id passed to PreloadAsync and returns the service result unchanged.
        /// </summary>
        private static BusinessResult<List<RemarksCategory>> LoadRemarksCategories(AsyncFullCacheCallBackEventArgs e)
        {
            Guid farmId;
            e.GetParameter(out farmId);
            return ServiceProviderHelper<IRemarksCategoryService>.Instance.LoadRemarksCategories(farmId);
        }

        /// <summary>
        /// A null subConceptKind and NoSubConcept both mean "do not filter on sub-concept".
        /// </summary>
        public BusinessResult<IEnumerable<RemarksCategory>> LoadRemarksCategories(RemarkConceptKind conceptKind, RemarkSubConceptKind? subConceptKind)
        {
            BusinessResult<IEnumerable<RemarksCategory>> result = new BusinessResult<IEnumerable<RemarksCategory>>();

            // charge toutes les catégories depuis le cache
            BusinessResult<IEnumerable<RemarksCategory>> remarksCategories = RemarksCategoryCache.Values;
            // Merging carries the cache read status into the result, so a failed read leaves Value
            // unset and skips the filtering below.
            result.Merge(remarksCategories);

            if (result.IsSuccess)
            {
                // filtre la liste sur le type de concept dont on veut les catégories
                if(conceptKind == RemarkConceptKind.CmdAltServices || conceptKind == RemarkConceptKind.CmdAltGoods)
                {
                    // les services et la marchandise on les mêmes catégories de remarque, juste une règle de validation sur le contenu du champ associé au controle FreeCategory qui change
                    // se retrouve aussi dans RemarkDataProvider
                    result.Value = remarksCategories.Value.Where(item => item.ConceptKind == conceptKind && (!subConceptKind.HasValue || subConceptKind.Value == RemarkSubConceptKind.NoSubConcept || item.SubConceptKind == subConceptKind.Value || item.SubConceptKind == RemarkSubConceptKind.None));
                }
                else if (conceptKind == RemarkConceptKind.Animal)
                {
                    // For Animal the sub-concept is ignored and every Animal category is returned.
                    result.Value = remarksCategories.Value.Where(item => item.ConceptKind == conceptKind);
                }
                else
                {
                    // Here the match on sub-concept is exact, so categories with sub-concept None
                    // are left out, unlike the services/goods branch. None of these queries calls
                    // ToList, so the filter runs again each time the caller enumerates Value.
                    result.Value = remarksCategories.Value.Where(item => item.ConceptKind == conceptKind && (!subConceptKind.HasValue || subConceptKind.Value == RemarkSubConceptKind.NoSubConcept || item.SubConceptKind == subConceptKind.Value));
                }
            }

            return result;
        }

        public BusinessResult<RemarksCategory> LoadRemarksCategory(Guid id)
        {
            return RemarksCategoryCache.TryGetByTechnicalKey(id);
        }
    }
}
