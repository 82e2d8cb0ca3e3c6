using System;
using System.ServiceModel;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Progiciel.Licence
{
    /// <summary>
    /// Licence interne (flux binaire) et date du serveur SQL.
    /// </summary>
    [MessageContract]
    public class GetInternalLicenceResponse : StreamResponse
    {
        /// <summary>
        /// Date du serveur SQL.
        /// </summary>
        [MessageHeader]
        public DateTime SqlServerDateTimeNow { get; set; }
    }
}
