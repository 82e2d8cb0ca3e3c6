/*
 * One health protocol with names, an optional prescriber and reason, and flags for vaccine and
 * batch treatment. Population is a free string.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Health
{
    public class MobileHealthProtocol
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public Guid? PrescriberThirdId { get; set; }
        public Guid? HealthReasonId { get; set; }
        /// <summary>
        /// IsVaccine and IsBatchTreatment are bools that read false until set.
        /// </summary>
        public bool IsVaccine { get; set; }
        public string Population { get; set; }
        public bool IsBatchTreatment { get; set; }
        public string PrescriptionNo { get; set; }
        #endregion Properties
    }
}
