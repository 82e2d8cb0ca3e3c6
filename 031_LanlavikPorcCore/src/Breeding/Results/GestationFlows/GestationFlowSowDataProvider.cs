namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Flux de gestation ferme truie DataProvider
    /// </summary>
    public class GestationFlowSowDataProvider : BusinessDataProviderBase
    {
        /// <summary>
        /// Provides an instance of the <see cref="GestationFlowSowDataProvider"/> class.
        /// </summary>
        public static readonly BusinessDataProviderDescription<GestationFlowSowDataProvider> Description = new BusinessDataProviderDescription<GestationFlowSowDataProvider>();

        /// <summary>
        /// Description de la source de données pour le cache
        /// </summary>
        private static AsyncFullCacheDescription<EntityKey, GestationFlowSow> _gestationFlowSowCacheDescription =
            new AsyncFullCacheDescription<EntityKey, GestationFlowSow>(LoadGestationFlowSows);

        /// <summary>
        /// Paramètre de la tâche de chargement du cache
        /// </summary>
        private class GestationFlowSowParam 
        {
            /// <summary>
            /// Specification
            /// </summary>
            public int SpecificationId { get; set; }

            /// <summary>
            /// Critères de filtre
            /// </summary>
            public FilterGestationFlow Filter { get; set; }
        }

        /// <summary>
        /// Gets the cache.
        /// </summary>
        private AsyncFullCache<EntityKey, GestationFlowSow> GestationFlowSowCache
        {
            get
            {
                return InstanceFor(_gestationFlowSowCacheDescription);
            }
        }

        /// <summary>
        /// Effacement du cache
        /// </summary>
        public void Clear()
        {
            this.GestationFlowSowCache.Clear();
        }

        /// <summary>
        /// Préchargement du cache en tâche de fond
        /// </summary>
        /// <param name="specificationId">Identifiant spécification</param>
        /// <param name="filter">Critères de filtre</param>
        public void PreloadAsync(int specificationId, FilterGestationFlow filter)
        {
            // The cache loads itself in the background through LoadGestationFlowSows, which
            // receives this parameter object.
            this.GestationFlowSowCache.PreloadAsync(new GestationFlowSowParam { SpecificationId = specificationId, Filter = filter });
        }

        /// <summary>
        /// Chargement de la liste des flux de gestation
        /// </summary>
        /// <param name="e">Critères de filtres</param>
        /// <returns>Liste des flux de gestation</returns>
        private static BusinessResult<List<GestationFlowSow>> LoadGestationFlowSows(AsyncFullCacheCallBackEventArgs e)
        {
            // Récupération des paramètres
            GestationFlowSowParam param;
            // The parameter is the GestationFlowSowParam given to PreloadAsync.
            e.GetParameter(out param);

            // Chargement des données
            BusinessResult<List<GestationFlowSow>> businessResult = new BusinessResult<List<GestationFlowSow>> { Value = new List<GestationFlowSow>() };
            PaginatedBusinessResult<Guid?, List<GestationFlowSow>> result = new PaginatedBusinessResult<Guid?, List<GestationFlowSow>>();
            Guid? lastKey = null;
            do
            {
                // Pages of 5000 rows are requested, each one starting after the NextKey of the
                // previous page, all dated today.
                result = ServiceProviderHelper<IGestationFlowService>.Instance.LoadGestationFlowSows(param.SpecificationId, param.Filter, 5000, lastKey, DateTime.Today);
                businessResult.Merge(result);
                // An empty page neither adds rows nor advances lastKey; if it still carries a
                // NextKey, the same page is asked for again.
                if (businessResult.IsSuccess && !result.Value.IsNullOrEmpty())
                {                    
                    businessResult.Value.AddRange(result.Value);
                    lastKey = result.NextKey;
                }
            }
            while (businessResult.IsSuccess && result.NextKey.HasValue);
        
            return businessResult;
        }

        /// <summary>
        /// Chargement des flux de gestation sow selon le groupe
        /// </summary>
        /// <param name="groupId">Groupe Id</param>
        /// <returns>Gestation flux</returns>
        public BusinessResult<List<GestationFlowSow>> LoadGestationFlowSowsGroup(int groupId)
        {
            BusinessResult<List<GestationFlowSow>> result = new BusinessResult<List<GestationFlowSow>> { Value = new List<GestationFlowSow>() };
            // Values is read through its Value, so the filters below only see what the background
            // load has produced.
            if (!this.GestationFlowSowCache.Values.Value.IsNullOrEmpty())
            {
                result.Value.AddRange(this.GestationFlowSowCache.Values.Value.Where(item => item.GroupId == groupId));
            }

            return result;
        }

        /// <summary>
        /// Chargement des flux de gestation selon le type de sortie
        /// </summary>
        /// <param name="batchExitKind">Type de sortie</param>
        /// <returns>Gestation flux</returns>
        public BusinessResult<List<GestationFlowSow>> LoadGestationFlowSowsBatchExitKind(BatchExitKind batchExitKind)
        {
            BusinessResult<List<GestationFlowSow>> result = new BusinessResult<List<GestationFlowSow>> { Value = new List<GestationFlowSow>() };
            if (!this.GestationFlowSowCache.Values.Value.IsNullOrEmpty())
            {
                // Entries with no exit kind never match any batchExitKind.
                result.Value.AddRange(this.GestationFlowSowCache.Values.Value.Where(item => item.BatchExitKind.HasValue && item.BatchExitKind.Value == batchExitKind));
            }

            return result;
        }

        /// <summary>
        /// Chargement des flux de gestation selon la semaine de planification
        /// </summary>
        /// <param name="weekOrder">Semaine de planification</param>
        /// <returns>Gestation flux</returns>
        public BusinessResult<List<GestationFlowSow>> LoadGestationFlowSowsWeek(int weekOrder)
        {
            BusinessResult<List<GestationFlowSow>> result = new BusinessResult<List<GestationFlowSow>> { Value = new List<GestationFlowSow>() };
            if (!this.GestationFlowSowCache.Values.Value.IsNullOrEmpty())
            {
                result.Value.AddRange(this.GestationFlowSowCache.Values.Value.Where(item => item.WeekOrder == weekOrder));
            }

            return result;
        }
    }
}
