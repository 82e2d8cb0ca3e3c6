using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Reporting.Data;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.ReportSowCardDataPool
{
    /// <summary>
    /// Données du contexte du rapport carte truie
    /// </summary>
    [DataContract()]
    public class ReportSowCardDataPoolContext : ReportDataContext
    {
        /// <summary>
        /// Obtient les identifiants des truies.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [DataMember()]
        public List<Guid> SowIds { get; set; }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si les informations des truies sont triées.
        /// </summary>
        [DataMember()]
        public bool IsSorted { get; set; }
    }

    /// <summary>
    /// This is a WCF message contract, so every property travels as a separate SOAP header rather
    /// than in the body. Each header type must be serializable on its own. Renaming a property
    /// changes its header name on the wire, so both ends must be updated together.
    /// </summary>
    [MessageContract()]
    public class ReportSowCardDataPoolRequestData : ParametersBase
    {
        /// <summary>
        /// Obtient ou définit l'en-tête du contexte POC
        /// </summary>
        [MessageHeader()]
        public POContext POContext { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de production de l'unité
        /// </summary>
        [MessageHeader()]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de la spécification
        /// </summary>
        [MessageHeader()]
        public int SpecificationId { get; set; }

        /// <summary>
        /// Obtient ou définit le rapport
        /// </summary>
        [MessageHeader()]
        public Report Report { get; set; }

        /// <summary>
        /// Obtient ou définit le contexte du rapport carte truie
        /// </summary>
        [MessageHeader()]
        public ReportSowCardDataPoolContext Context { get; set; }

        /// <summary>
        /// Obtient ou définit today
        /// </summary>
        [MessageHeader()]
        public DateTime Today { get; set; }
    }

    /// <summary>
    /// The response derives from StreamResponse, so the message body carries the streamed report
    /// data. Under WCF streaming the body can hold only the stream. The sow card context therefore
    /// has to go back as a header to travel alongside it. Any further values added to this response
    /// must also be declared as headers.
    /// </summary>
    [MessageContract()]
    public class ReportSowCardDataPoolResponseData : StreamResponse
    {
        /// <summary>
        /// Obtient ou définit le contexte du rapport carte truie
        /// </summary>
        [MessageHeader()]
        public ReportSowCardDataPoolContext Context { get; set; }
    }
}
