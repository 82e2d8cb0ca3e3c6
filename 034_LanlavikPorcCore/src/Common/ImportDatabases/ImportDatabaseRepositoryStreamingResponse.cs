using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// ImportDatabaseRepositoryStreamingResponse.
    /// </summary>
    [MessageContract]
    public class ImportDatabaseRepositoryStreamingResponse : StreamResponse
    {
    }
}
