/*
 * Serializable set of farm id, repository key and treatment report id, each marked as a data
 * member; it mirrors the streaming load parameter.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{ 
    [DataContract]
    public class ExportBoarAITaskParameter
    {
        [DataMember]
        public Guid FarmId { get; set; }
        [DataMember]
        public RepositoryConceptEntityKey RepositoryId { get; set; }
        [DataMember]
        public Guid TreatmentReportId { get; set; }
    }
}
