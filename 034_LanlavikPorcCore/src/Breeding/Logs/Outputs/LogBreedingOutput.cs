using System;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// Log Breeding Output
    /// </summary>
    [DataContract]
    public class LogBreedingOutput
    {
        /// <summary>
        /// Log id
        /// </summary>
        [DataMember]
        [Lanlavik.Data.Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Breeder id
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Production unit id
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Registration number
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Additional number
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Ear tag number
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Specific number
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Sex
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Breed id
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Birth date
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Output date
        /// </summary>
        [DataMember]
        public DateTime OutputDate { get; set; }

        /// <summary>
        /// Parity
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Culling cause id
        /// </summary>
        [DataMember]
        public Guid? CullingCauseId { get; set; }

        /// <summary>
        /// Culling cause family id
        /// </summary>
        [DataMember]
        public Guid CullingCauseFamilyId { get; set; }

        /// <summary>
        /// Leaving reason
        /// </summary>
        [DataMember]
        public LeavingMode LeavingReason { get; set; }

        /// <summary>
        /// Pregnancy state
        /// </summary>
        [DataMember]
        public PregnancyState? PregnancyState { get; set; }

        /// <summary>
        /// Invoice number
        /// </summary>
        [DataMember]
        public string InvoiceNumber { get; set; }

        /// <summary>
        /// Voucher number
        /// </summary>
        [DataMember]
        public string VoucherNumber { get; set; }

        /// <summary>
        /// Sale reason
        /// </summary>
        [DataMember]
        public SaleReason? SaleReason { get; set; }

        /// <summary>
        /// Sale price
        /// </summary>
        [DataMember]
        public decimal? SalePrice { get; set; }

        /// <summary>
        /// Recipient third id
        /// </summary>
        [DataMember]
        public Guid? RecipientThirdId { get; set; }

        /// <summary>
        /// Weight
        /// </summary>
        [DataMember]
        public decimal? Weight { get; set; }

        /// <summary>
        /// Batch Id
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Event nature
        /// </summary>
        [DataMember]
        public BreedingEventNature BreedingOutputNature { get; set; }

        /// <summary>
        /// Entry date
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Last event date
        /// </summary>
        [DataMember]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Last event kind
        /// </summary>
        [DataMember]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Last event nature
        /// </summary>
        [DataMember]
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Last weaning date
        /// </summary>
        [DataMember]
        public DateTime? LastWeaningDate { get; set; }

        /// <summary>
        /// Remarks
        /// </summary>
        [DataMember]
        public RemarkValues RemarkValues { get; set; }

        /// <summary>
        /// Entry parity
        /// </summary>
        [DataMember]
        public int? EntryParity { get; set; }

        /// <summary>
        /// Exist covering
        /// </summary>
        [DataMember]
        public bool? ExistCovering { get; set; }
    }
}
