using System;

namespace Lanlavik.Porc.Core.Mobility.ReceiveFromMobile
{
    /// <summary>
    /// Treatment Parameters compound per person
    /// </summary>
    public class MobileTaskParameter
    {
        /// <summary>
        /// Identifier of the TreatmentReport
        /// </summary>
        public Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Data of the TreatmentReport
        /// </summary>
        public string Data { get; set; }
    }
}
