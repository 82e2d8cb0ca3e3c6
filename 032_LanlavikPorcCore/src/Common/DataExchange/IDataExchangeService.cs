/*
 * Declares a WCF contract with one parameterless operation that returns the list of
 * DataExchangeFormat values inside a BusinessResult.
 */
using Lanlavik.Data;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Common.DataExchange
{
    [StandardFaults]
    [ServiceContract]
    public interface IDataExchangeService : IServiceBase
    {
        [OperationContract]
        BusinessResult<List<DataExchangeFormat>> LoadDataExchangeFormats();
    }
}
