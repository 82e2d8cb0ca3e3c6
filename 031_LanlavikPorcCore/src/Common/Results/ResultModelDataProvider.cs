/*
 * Supplies result models from a full cache filled through IResultCriterionService, keyed by
 * integer. LoadResultModelsAsync starts that load ahead of time, and LoadResultModel picks one
 * model for a kind, preferring a model tied to the given specification and falling back to a model
 * that has no specification.
 */
using System.Collections.Generic;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Diagnostics;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Gère les modèles de résultats
    /// </summary>
    public class ResultModelDataProvider : BusinessDataProviderBase
    {
        #region Fields

        public static readonly BusinessDataProviderDescription<ResultModelDataProvider> Description = new BusinessDataProviderDescription<ResultModelDataProvider>(
            ObjectScope.Application);

        /// <summary>
        /// Model cache keyed by integer, with LoadResultModels as the callback that supplies its
        /// whole content.
        /// </summary>
        private static AsyncFullCacheDescription<int, ResultModel> _ResultModelCacheDescription = new AsyncFullCacheDescription<int, ResultModel>(
            ObjectScope.Application, LoadResultModels);

        #endregion

        #region Properties

        /// <summary>
        /// Cache des modeles de résultats
        /// </summary>
        private AsyncFullCache<int, ResultModel> ResultModelCache
        {
            get { return (AsyncFullCache<int, ResultModel>)InstanceFor((IObjectDescription<AsyncFullCache<int, ResultModel>>)_ResultModelCacheDescription); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Charge les modèles de résultats
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static BusinessResult<List<ResultModel>> LoadResultModels(Lanlavik.Data.AsyncFullCacheCallBackEventArgs e)
        {
            return ServiceProviderHelper<IResultCriterionService>.Instance.LoadResultModels();
        }

        /// <summary>
        /// Preload
        /// </summary>
        public void LoadResultModelsAsync()
        {
            ResultModelCache.PreloadAsync();
        }

        /// <summary>
        /// Charge le modèle de résultats correspondant à un spécification
        /// </summary>
        /// <param name="specificationId"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        public BusinessResult<ResultModel> LoadResultModel(int? specificationId, ResultModelKind kind)
        {
            BusinessResult<ResultModel> result = new BusinessResult<ResultModel>();
            BusinessResult<IEnumerable<ResultModel>> resultList = ResultModelCache.Values;
            result.Merge(resultList);

            if (result.IsSuccess)
            {
                // Par specification
                if (specificationId.HasValue)
                {
                    // For example, with specification 5 and kind K, a model with SpecificationId 5
                    // and Kind K is chosen if one exists.
                    result.Value = resultList.Value.FirstOrDefault(item => item.SpecificationId == specificationId && item.Kind == kind);
                }

                // Modèle sans spécification
                if (result.Value == null)
                {
                    // Runs when no specification was given or no specific model matched; if
                    // neither search finds a model, Value stays null while the result still
                    // reports success.
                    result.Value = resultList.Value.FirstOrDefault(item => !item.SpecificationId.HasValue && item.Kind == kind);
                }
            }

            return result;
        }
        #endregion
    }

}
