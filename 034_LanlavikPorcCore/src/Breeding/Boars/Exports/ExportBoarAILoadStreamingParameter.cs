/*
 * WCF message contract for a streamed load; the farm id, repository export key and treatment
 * report id travel as message headers rather than in the body.
 */
using System;
using System.ServiceModel;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{ 
    [MessageContract]
    public class ExportBoarAILoadStreamingParameter : ParametersBase
    {
        [MessageHeader]
        public Guid FarmId { get; set; }
        [MessageHeader]
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }
        [MessageHeader]
        public Guid TreatmentReportId { get; set; }
    }
}
