/*
 * Streaming request message whose header carries a list of report content ids, on top of what
 * StreamParameters provides.
 */
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.ServiceModel.Streaming;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Common.Reports
{
    [MessageContract]
    public class ReportContentStreamParameter : StreamParameters
    {
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [MessageHeader]
        public List<Guid> ReportContentIds { get; set; }

        public ReportContentStreamParameter()
        {
            // Created here so that a new instance has an empty, non-null list to add ids to.
            this.ReportContentIds = new List<Guid>();
        }
    }
}
