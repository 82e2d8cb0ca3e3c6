/*
 * Holds one grouped breeder health treatment record as a WCF data contract. It repeats the
 * treatment fields of LogBreederHealthTreatment, drops the per-breeder identity fields such as
 * BreederId, RegisterNo and Sex, and adds BreederNumber as an int.
 */
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    [DataContract]
    public class LogBreederHealthTreatmentGroup
    {
        [DataMember]
        public System.DateTime TreatmentDate { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> HealthReasonId { get; set; }

        /// <summary>
        /// An int rather than a single BreederId Guid.
        /// </summary>
        [DataMember]
        public int BreederNumber { get; set; }

        [DataMember]
        public System.Guid VeterinaryProductId { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> BatchId { get; set; }

        [DataMember]
        public TreatmentKind TreatmentKind { get; set; }

        [DataMember]
        public string TherapeuticClassId { get; set; }

        [DataMember]
        public decimal DoseLevel { get; set; }

        [DataMember]
        public int HealthUnitId { get; set; }

        [DataMember]
        public System.Nullable<int> UnitFactorId { get; set; }

        [DataMember]
        public string AdministrationRouteId { get; set; }

        [DataMember]
        public int Duration { get; set; }

        [DataMember]
        public System.Nullable<int> MedicationInterval { get; set; }

        [DataMember]
        public int WithdrawalPeriod { get; set; }

        [DataMember]
        public System.Nullable<int> ChineWithdrawalPeriod { get; set; }

        [DataMember]
        public TreatmentNature TreatmentNature { get; set; }

        /// <summary>
        /// OperatorThirds, PrescriptionNos and PrescriberThirds are strings where
        /// LogBreederHealthTreatment has one OperatorThirdId Guid, one PrescriptionNo and one
        /// PrescriberThirdId Guid.
        /// </summary>
        [DataMember]
        public string OperatorThirds { get; set; }

        [DataMember]
        public string PrescriptionNos { get; set; }

        [DataMember]
        public string PrescriberThirds { get; set; }
    }
}
