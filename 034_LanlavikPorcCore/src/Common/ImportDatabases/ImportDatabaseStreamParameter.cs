using Lanlavik.ServiceModel.Streaming;
using System;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// ImportDatabaseStreamParameter.
    /// </summary>
    [MessageContract]
    public class ImportDatabaseStreamParameter : StreamParameters
    {
        /// <summary>
        /// Schema of the parameter.
        /// </summary>
        [MessageHeader]
        public String Schema { get; set; }

        /// <summary>
        /// TableName of the parameter.
        /// </summary>
        [MessageHeader]
        public String TableName { get; set; }
    }
}
