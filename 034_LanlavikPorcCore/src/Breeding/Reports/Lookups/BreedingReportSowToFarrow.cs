/*
 * Defines three serializable result shapes for breeding report lookups: sows due to farrow, sows
 * due to be covered, and a general sow row. All three are data contracts for
 * DataContractSerializer, so only members marked DataMember are serialized, and each marks Id with
 * KeyAttribute. The first two also implement the worksheet batch and week interfaces and start
 * with an empty SowsGroupIds list. SowResult has neither and adds production unit and output
 * fields.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.WorkSheets;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    /// <summary>Breeding report</summary>
    /// <remarks>
    /// Filters :
    /// - Sow status : Activated
    /// - Batch status : none
    /// - Action list : Upcoming activities (Farrowing to do)
    /// </remarks>
    [DataContract]
    public class BreedingReportSowToFarrow : IWorkSheetBatch, IWorkSheetWeek
    {
        #region IWorkSheetBatch Members

        [DataMember]
        [KeyAttribute]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Non-nullable, so a row whose entry date was never set still serializes, as
        /// DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Nullable here, while BreedingReportSowToCover and SowResult use a plain Int32, so code
        /// that handles more than one of these shapes must allow for a missing parity on this one.
        /// </summary>
        [DataMember]
        public Int32? EntryParity { get; set; }

        #endregion

        #region IWorkSheetBatch Members

        [DataMember]
        public DateTime? CoveringDate { get; set; }

        [DataMember]
        public Guid? CoveringBatchId { get; set; }

        #endregion

        #region IWorkSheetOutput Members

        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }

        /// <summary>
        /// The only non-nullable LastEventLastParity member in this class, while the matching Kind
        /// in the other two classes is nullable; an unset value here serializes as the enum's
        /// default value, not as null.
        /// </summary>
        [DataMember]
        public BreedingEventKind LastEventLastParityKind { get; set; }

        [DataMember]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        [DataMember]
        public Int32? LastEventLastParityParity { get; set; }

        [DataMember]
        public Guid? LastEventLastParityBatchId { get; set; }

        #endregion

        #region CustomProperties

        /// <summary>
        /// The public setter, kept by suppressing analysis rule CA2227, lets callers and the
        /// serializer replace the whole list.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage",
                         "CA2227:CollectionPropertiesShouldBeReadOnly",
                         Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        #endregion

        #region IWorkSheetBatch Members

        [DataMember]
        public DateTime? ExpectedDate { get; set; }

        [DataMember]
        public Guid? ExpectedBatchId { get; set; }

        [DataMember]
        public string ExpectedBatchName { get; set; }

        [DataMember]
        public DateTime? ExpectedBatchDate { get; set; }

        #endregion

        #region IWorkSheetWeek Members

        /// <summary>
        /// A string, not a number or a date, so any ordering of these week identifiers is textual.
        /// </summary>
        [DataMember]
        public string ExpectedWeekId { get; set; }

        #endregion

        /// <summary>
        /// Starts the list empty so callers can add to it without a null check.
        /// DataContractSerializer does not run constructors when it creates objects, so after
        /// deserialization the list holds whatever the payload carried.
        /// </summary>
        public BreedingReportSowToFarrow()
        {
            this.SowsGroupIds = new List<Guid>();
        }
    }

    /// <summary>Breeding report result</summary>
    /// <remarks>
    /// Filters :
    /// - Sow status : Activated
    /// - Batch status : Coverings
    /// - Action list : Upcoming activities (Covering to do)
    /// </remarks>
    [DataContract]
    public class BreedingReportSowToCover : IWorkSheetBatch, IWorkSheetWeek
    {
        #region IWorkSheetBatch Members

        [DataMember]
        [KeyAttribute]
        public Guid Id
        {
            get;
            set;
        }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        [DataMember]
        public DateTime BirthDate { get; set; }

        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Non-nullable, unlike the LastEventLastParityNature and OutputNature fields, so every
        /// cover row carries an entry nature, which is the enum's default value if it was never
        /// set.
        /// </summary>
        [DataMember]
        public BreedingEventNature EntryNature { get; set; }

        [DataMember]
        public Int32 EntryParity { get; set; }

        #endregion

        #region IWorkSheetOutput Members

        [DataMember]
        public BreedingEventKind? LastEventLastParityKind { get; set; }

        [DataMember]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }

        [DataMember]
        public Int32? LastEventLastParityParity { get; set; }

        [DataMember]
        public Guid? LastEventLastParityBatchId { get; set; }

        #endregion

        #region IWorkSheetBatch Members

        /// <summary>
        /// A plain Boolean, so false stands both for no covering and for a value that was never
        /// filled in.
        /// </summary>
        [DataMember]
        public Boolean ExistsCovering { get; set; }

        #endregion

        #region CustomProperties

        [DataMember]
        [SuppressMessage("Microsoft.Usage",
                         "CA2227:CollectionPropertiesShouldBeReadOnly",
                         Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        [DataMember]
        public Guid? LocalizationId { get; set; }

        #endregion

        #region IWorkSheetBatch Members

        [DataMember]
        public DateTime? ExpectedDate { get; set; }

        [DataMember]
        public Guid? ExpectedBatchId { get; set; }

        [DataMember]
        public string ExpectedBatchName { get; set; }

        [DataMember]
        public DateTime? ExpectedBatchDate { get; set; }

        /// <summary>
        /// Non-nullable while ExpectedBatchDate beside it is nullable, so a row with no expected
        /// batch still sends a covering date, DateTime.MinValue if it was never set.
        /// </summary>
        [DataMember]
        public DateTime ExpectedBatchCoveringDate { get; set; }

        #endregion

        #region IWorkSheetWeek Members

        [DataMember]
        public string ExpectedWeekId { get; set; }

        #endregion

        /// <summary>
        /// Same empty-list start as BreedingReportSowToFarrow, and it has the same limit under
        /// deserialization.
        /// </summary>
        public BreedingReportSowToCover()
        {
            this.SowsGroupIds = new List<Guid>();
        }
    }

    /// <summary>Breeding report result</summary>
    /// <remarks>
    /// Filters :
    /// - Sow status : Activated or Deactivated
    /// - Batch status : None
    /// - Action list : None
    /// </remarks>
    [DataContract]
    public class SowResult
    {
        [DataMember]
        [KeyAttribute]
        public Guid Id
        {
            get;
            set;
        }

        /// <summary>
        /// Only this class carries ProductionUnitId. It has no SowsGroupIds list and implements no
        /// worksheet interface, so it cannot be passed where IWorkSheetBatch is expected.
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        [DataMember]
        public string RegisterNo { get; set; }

        [DataMember]
        public string AdditionalNo { get; set; }

        [DataMember]
        public string EarTagNo { get; set; }

        [DataMember]
        public DateTime BirthDate { get; set; }

        [DataMember]
        public DateTime EntryDate { get; set; }

        [DataMember]
        public Int32 EntryParity { get; set; }

        /// <summary>
        /// OutputDate and OutputNature are nullable and appear only in this class; null means the
        /// row records no output.
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        [DataMember]
        public BreedingEventNature? OutputNature { get; set; }

        /// <summary>
        /// WARNING : This column can be NULL
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// The five LastEventLastParity fields are all nullable here, so a sow with no recorded
        /// event can send every one of them as null.
        /// </summary>
        [DataMember]
        public BreedingEventKind? LastEventLastParityKind { get; set; }

        [DataMember]
        public BreedingEventNature? LastEventLastParityNature { get; set; }

        [DataMember]
        public DateTime? LastEventLastParityDate { get; set; }

        [DataMember]
        public Int32? LastEventLastParityParity { get; set; }

        [DataMember]
        public Guid? LastEventLastParityBatchId { get; set; }

        [DataMember]
        public Boolean ExistsCovering { get; set; }
    }
}
