/*
 * Declares a WCF contract with three parameterless operations that return the lists of result
 * criteria, result titles and result models, each inside a BusinessResult.
 */
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Results
{
    [StandardFaults]
    [ServiceContract]
    public interface IResultCriterionService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<ResultCriterion>> LoadResultCriterions();

        [OperationContract]
        BusinessResult<List<ResultTitle>> LoadResultTitles();

        [OperationContract]
        BusinessResult<List<ResultModel>> LoadResultModels();
    }
}
