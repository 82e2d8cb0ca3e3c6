namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    #region using directives

    using System;
    using Lanlavik.Data;

    #endregion using directives

    #region public enum CareerIntegrityTitle

    /// <summary>
    /// Integrity title.
    /// </summary>
    [EnumDescription("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm")]
    public enum CareerIntegrityTitle
    {
        #region enum values

        /// <summary>
        /// None.
        /// </summary>
        [EnumValueDescription("", "0")]
        None = '0',

        /// <summary>
        /// Abnormal non-reformed sows.
        /// </summary>
        [EnumValueDescription("PresentSowsError", "1")]
        PresentSowsError = '1',

        /// <summary>
        /// Abnormal reformed sows.
        /// </summary>
        [EnumValueDescription("CulledSowsError", "2")]
        CulledSowsError = '2',

        /// <summary>
        /// Doubtful non-reformed sows.
        /// </summary>
        [EnumValueDescription("PresentSowsWarning", "3")]
        PresentSowsWarning = '3',

        /// <summary>
        /// Doubtful reformed sows.
        /// </summary>
        [EnumValueDescription("CulledSowsWarning", "4")]
        CulledSowsWarning = '4',

        #endregion enum values
        MajorReport = PresentSowsError,
        MajorReportCulled = CulledSowsError,
        MinorReport = PresentSowsWarning,
        MinorReportCulled = CulledSowsWarning,
    }

    #endregion public enum CareerIntegrityTitle

    #region public interface ICareerIntegrityBreedingEvent

    /// <summary>
    /// ICareerIntegrityBreedingEvent interface.
    /// </summary>
    public interface ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// Gets or sets Identifier.
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// Gets or sets Production unit identifier.
        /// </summary>
        Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Gets or sets Date.
        /// </summary>
        DateTime? EventDate { get; set; }

        /// <summary>
        /// Gets or sets Kind of event.
        /// </summary>
        BreedingEventKind Kind { get; set; }

        /// <summary>
        /// Gets or sets Nature of event.
        /// </summary>
        BreedingEventNature Nature { get; set; }

        /// <summary>
        /// Gets or sets Matimg Parity.
        /// </summary>
        int? Parity { get; set; }

        /// <summary>
        /// Gets or sets Sequence number.
        /// </summary>
        int SequenceNumberForSorting { get; set; }
    }

    #endregion public interface ICareerIntegrityBreedingEvent

    #region public interface ICareerIntegrityBreedingFarrowing

    /// <summary>
    /// ICareerIntegrityBreedingFarrowing interface.
    /// </summary>
    public interface ICareerIntegrityBreedingFarrowing : ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// Gets or sets Livebornnumber of liveborn.
        /// </summary>
        int LivebornNumber { get; set; }

        /// <summary>
        /// Gets or sets Stillbornnumber of stillborn.
        /// </summary>
        int StillbornNumber { get; set; }

        /// <summary>
        /// Gets or sets Mummifiednumber of mummified.
        /// </summary>
        int? MummifiedNumber { get; set; }

        /// <summary>
        /// Gets or sets Adoptednumber of adopted.
        /// </summary>
        int AdoptedNumber { get; set; }

        /// <summary>
        /// Gets or sets Removednumber of removed.
        /// </summary>
        int RemovedNumber { get; set; }

        /// <summary>
        /// Gets or sets Deadnumber of dead.
        /// </summary>
        int DeadNumber { get; set; }
    }

    #endregion public interface ICareerIntegrityBreedingFarrowing

    #region public interface ICareerIntegrityBreedingAdoptiveWeaning

    /// <summary>
    /// ICareerIntegrityBreedingAdoptiveWeaning interface.
    /// </summary>
    public interface ICareerIntegrityBreedingAdoptiveWeaning : ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// Gets or sets Adoptednumber.
        /// </summary>
        int AdoptedNumber { get; set; }

        /// <summary>
        /// Gets or sets Removednumber.
        /// </summary>
        int RemovedNumber { get; set; }

        /// <summary>
        /// Gets or sets Deadnumber.
        /// </summary>
        int DeadNumber { get; set; }

        /// <summary>
        /// Gets or sets Weaned by number of piglets (by Litter).
        /// </summary>
        int WeanedByNumber { get; set; }

        /// <summary>
        /// Gets or sets Weaned average age in days (at Weaning).
        /// </summary>
        int? WeanedAverageAge { get; set; }

        /// <summary>
        /// Gets or sets Weaned total weight in kg (at Weaning).
        /// </summary>
        decimal? WeanedTotalWeight { get; set; }
    }

    #endregion public interface ICareerIntegrityBreedingAdoptiveWeaning

    #region public interface ICareerIntegrityBreedingWeaning

    /// <summary>
    /// ICareerIntegrityBreedingWeaning interface.
    /// </summary>
    public interface ICareerIntegrityBreedingWeaning : ICareerIntegrityBreedingEvent
    {
        /// <summary>
        /// Gets or sets WeanedBy number of piglets (by Litter).
        /// </summary>
        int WeanedByNumber { get; set; }

        /// <summary>
        /// Gets or sets WeanedOf number of piglets (of Sow).
        /// </summary>
        int? WeanedOfNumber { get; set; }

        /// <summary>
        /// Gets or sets WeanedTotalWeight in kg (at Inventory).
        /// </summary>
        decimal? WeanedTotalWeight { get; set; }
    }

    #endregion public interface ICareerIntegrityBreedingWeaning
}
