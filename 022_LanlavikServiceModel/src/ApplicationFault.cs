/*
 * Serializable data contract that carries the message, stack trace, type name and date of an
 * originating exception, so a service can hand these details to its caller as plain data.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.ServiceModel
{

    /// <summary>
    /// Classe de base des exceptions à destination des services applicatifs
    /// </summary>
    [DataContract(Namespace = "http://schemas.lanlavik.fr/ZALNETRO/ServiceModel/Exceptions/2010/01")]
    public class ApplicationFault
    {
        [DataMember]
        public string OrigineExceptionMessage { get; set; }

        [DataMember]
        public string OrigineStackTrace { get; set; }

        [DataMember]
        public DateTime OrigineDate { get; set; }

        [DataMember]
        public string OrigineExceptionType { get; set; }
    }

}
