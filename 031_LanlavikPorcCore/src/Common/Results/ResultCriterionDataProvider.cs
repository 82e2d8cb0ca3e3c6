using System.Collections.Generic;
using System.Linq;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Diagnostics;

namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Gère les critères de résultats
    /// </summary>
    public class ResultCriterionDataProvider : BusinessDataProviderBase
    {
        #region Fields

        public static readonly BusinessDataProviderDescription<ResultCriterionDataProvider> Description = new BusinessDataProviderDescription<ResultCriterionDataProvider>(
            ObjectScope.Application);

        /// <summary>
        /// Full cache keyed by Result, filled in one call by LoadCriterions when first read or
        /// preloaded.
        /// </summary>
        private static AsyncFullCacheDescription<Result, ResultCriterion> _resultCriterionCacheDescription = new AsyncFullCacheDescription<Result, ResultCriterion>(
            ObjectScope.Application, LoadCriterions);

        #endregion

        #region Properties

        /// <summary>
        /// Cache des résultats
        /// </summary>
        private AsyncFullCache<Result, ResultCriterion> ResultCriterionCache
        {
            get { return (AsyncFullCache<Result, ResultCriterion>)InstanceFor((IObjectDescription<AsyncFullCache<Result, ResultCriterion>>)_resultCriterionCacheDescription); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// PreLoad
        /// </summary>
        public void PreloadAsync()
        {
            Trace.WriteLine("Demande de chargement du cache des critères de résultats", TraceLevel.Verbose);
            // Starts the background load so later reads do not wait for the service.
            ResultCriterionCache.PreloadAsync();
        }

        /// <summary>
        /// Charge les critères de résultats
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        private static BusinessResult<List<ResultCriterion>> LoadCriterions(Lanlavik.Data.AsyncFullCacheCallBackEventArgs e)
        {
            return ServiceProviderHelper<IResultCriterionService>.Instance.LoadResultCriterions();
        }

        /// <summary>
        /// Charge un CritereResultat
        /// </summary>
        /// <param name="criterionId">Identifiant de la référence d'un résultat</param>
        /// <returns></returns>
        public ResultCriterion LoadCriterion(Result criterionId)
        {
            // Returns the Value of the lookup, so an absent key or failed load gives the default
            // value rather than an error.
            return ResultCriterionCache.TryGetByTechnicalKey(criterionId).Value;
        }

        /// <summary>
        /// Charge la liste des critères de résultats correspondant à une nature
        /// </summary>
        /// <param name="resultKind">Nature de résultats</param>
        /// <returns></returns>
        public List<ResultCriterion> LoadCriterions(ResultKind resultKind)
        {
            BusinessResult<IEnumerable<ResultCriterion>> resultList = ResultCriterionCache.Values;

            if (resultList.IsSuccess)
            {
                // ResultKind is a flag set: a criterion matches when it contains every flag of the
                // requested kind.
                return resultList.Value.Where(item => item.ResultKind.HasFlag(resultKind)).ToList();
            }

            // A failed cache load yields an empty list; the error itself is not passed on to the
            // caller.
            return new List<ResultCriterion>();
        }

        #endregion
    }
}
