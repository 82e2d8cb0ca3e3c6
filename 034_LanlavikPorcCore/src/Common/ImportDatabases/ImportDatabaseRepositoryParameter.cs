using Lanlavik.ServiceModel.Streaming;
using System;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// ImportDatabaseRepositoryParameter.
    /// </summary>
    [MessageContract]
    public class ImportDatabaseRepositoryParameter : ParametersBase
    {
        /// <summary>
        /// FarmGroupId of the parameter.
        /// </summary>
        [MessageHeader]
        public Nullable<Guid> FarmGroupId { get; set; }
    }
}
