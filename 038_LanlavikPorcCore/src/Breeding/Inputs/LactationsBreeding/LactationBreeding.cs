/*
 * Holds one lactation breeding entry as a plain object with settable properties: sow distribution
 * date, births, weaned count, stay days, adoption counts and the ids of linked records.
 */
using System;
using System.Collections.Generic;

namespace Lanlavik.Porc.Core.Breeding.Inputs.LactationsBreeding.LactationBreeding
{
    /// <summary>
    /// Lactation breeding (sow distribution of the lactation) as LactationBreedingView shows it.
    /// </summary>
    public class LactationBreeding
    {
        public Guid Id { get; set; }

        public DateTime SourceDistributionDate { get; set; }

        public int? GivenBirth { get; set; }

        public decimal? WeanedCount { get; set; }

        public int SowStayDays { get; set; }

        public Guid? SowsGroupId { get; set; }

        public bool IsAdoption { get; set; }

        public decimal AdoptionSowCount { get; set; }

        public decimal SowInPiletCount { get; set; }

        public List<Guid> CheckCodeIds { get; set; }

        public Guid? CommentSowDistributionId { get; set; }

        public Guid? FosteringId { get; set; }

        public Guid? SanitaryId { get; set; }

        public LactationBreeding()
        {
            // The list is created here, so a new instance starts with an empty list of check codes
            // rather than null.
            CheckCodeIds = new List<Guid>();
        }
    }
}
