using Lanlavik.ServiceModel.Streaming;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// ImportDatabaseResponse.
    /// </summary>
    [MessageContract]
    public class ImportDatabaseResponse : ResponseBase
    {
    }
}
