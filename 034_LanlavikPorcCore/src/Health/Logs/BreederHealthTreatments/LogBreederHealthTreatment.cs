/*
 * Describes one breeder health treatment log row as a WCF data contract. It records who was
 * treated (breeder id, register, additional and ear tag numbers, sex, breed, parity, batch and
 * location) and how (product, date, kind, nature, dose, route, duration, withdrawal periods,
 * operator and prescriber). LogBreederHealthTreatmentLoaded holds a list of these rows.
 */
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    [DataContract]
    public class LogBreederHealthTreatment
    {
        [DataMember]
        [Key]
        public System.Guid Id { get; set; }

        [DataMember]
        public System.Guid BreederId { get; set; }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        [DataMember]
        public Lanlavik.Porc.Core.Breeding.Sex Sex { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> BreedId { get; set; }

        /// <summary>
        /// Plain bool, so a row is always true or false, while the filter's ToCull can also be
        /// null.
        /// </summary>
        [DataMember]
        public bool ToCull { get; set; }

        [DataMember]
        public System.Nullable<int> Parity { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> BatchId { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> LocalizationId { get; set; }

        [DataMember]
        public System.Nullable<int> EntryParity { get; set; }

        [DataMember]
        public System.Nullable<bool> ExistsCovering { get; set; }

        /// <summary>
        /// Never null for a row, whereas HealthReasonId below may be.
        /// </summary>
        [DataMember]
        public System.Guid VeterinaryProductId { get; set; }

        [DataMember]
        public System.DateTime TreatmentDate { get; set; }

        [DataMember]
        public TreatmentKind TreatmentKind { get; set; }

        [DataMember]
        public string TherapeuticClassId { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> HealthReasonId { get; set; }

        /// <summary>
        /// Decimal value stored alongside the int HealthUnitId and the optional UnitFactorId.
        /// </summary>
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

        /// <summary>
        /// Required int, while ChineWithdrawalPeriod is nullable and may be absent.
        /// </summary>
        [DataMember]
        public int WithdrawalPeriod { get; set; }

        [DataMember]
        public System.Nullable<int> ChineWithdrawalPeriod { get; set; }

        [DataMember]
        public TreatmentNature TreatmentNature { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> OperatorThirdId { get; set; }

        [DataMember]
        public string PrescriptionNo { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> PrescriberThirdId { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
