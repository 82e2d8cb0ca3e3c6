/*
 * Declares a WCF contract with one streaming operation that imports repository data from an
 * ImportRepositoryStreamParameter and returns a ResponseBase.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Repositories.Imports;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    [StandardFaults]
    [ServiceContract]
    public interface IImportRepositoryServiceStreaming : IServiceBase
    {
        [OperationContract]
        ResponseBase ImportStream(ImportRepositoryStreamParameter parameter);
    }
}
