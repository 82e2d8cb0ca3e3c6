/*
 * Adoptive weaning event for a sow sheet, also exposed through the weaning career-integrity
 * interface. The constructor sets kind and nature, starts an empty mortality list and prepares two
 * remark sets. One set is for the event and one is for its piglets. The counts are plain integers,
 * while the average age, the total weight and the operator may stay unset.
 */
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    [DataContract]
    public class SowSheetBreedingAdoptiveWeaning : SowSheetBreedingEvent
      , ICareerIntegrityBreedingAdoptiveWeaning
    {
        /*===========================================================================*/
        #region create ...

        public SowSheetBreedingAdoptiveWeaning() : base()
        {
            // Shares kind Weaning with the plain weaning event; the nature set on the next line is
            // what tells an adoptive weaning apart.
            Kind = BreedingEventKind.Weaning;
            Nature = BreedingEventNature.WeaningAdoptif;
            // Empty rather than null, so mortality rows can be added straight away.
            PigletMortalityValues = new List<PigletMortalityValue>();

            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Weaning };

            // Separate from the event remarks: tagged Piglets and AdoptiveWeaning, so piglet notes
            // are kept apart from notes on the event itself.
            PigletsRemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Piglets,
                SubConceptKind = RemarkSubConceptKind.AdoptiveWeaning };
        }

        #endregion

        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public int AdoptedNumber { get; set; }

        [DataMember]
        public int RemovedNumber { get; set; }
        
        [DataMember]
        public int DeadNumber { get; set; }

        [DataMember]
        public int WeanedByNumber { get; set; }

        /// <summary>
        /// Nullable, unlike the counts above, so a missing age is not read as zero days.
        /// </summary>
        [DataMember]
        public int? WeanedAverageAge { get; set; }

        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        [DataMember]
        public RemarkValues PigletsRemarkValues { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly"
          , Justification = "Autorisé dans le projet Entities")]
        public List<PigletMortalityValue> PigletMortalityValues { get; set; }

        #endregion
    }
}
