/*
 * Exposes the three ResultCriterionDal loads as the IResultCriterionService implementation,
 * passing each call straight through and returning the DAL's BusinessResult unchanged.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Results
{
    public class ResultCriterionService : ServiceBase, IResultCriterionService
    {
        public BusinessResult<List<ResultCriterion>> LoadResultCriterions()
        {
            return ResultCriterionDal.LoadResultCriterions();
        }

        public BusinessResult<List<ResultTitle>> LoadResultTitles()
        {
            return ResultCriterionDal.LoadResultTitles();
        }

        public BusinessResult<List<ResultModel>> LoadResultModels()
        {
            return ResultCriterionDal.LoadResultModels();
        }   
    }
}
