/*
 * Farrowing event for a sow sheet, also exposed through the farrowing career-integrity interface.
 * It holds litter counts, piglet follow-up counts, the litter weight, a piglet mortality list and
 * tattooing figures. The constructor sets kind and nature, starts the mortality list empty and
 * prepares separate remark sets for the event and its piglets. The stillborn, total-born and male
 * and female liveborn counts keep backing fields so their setters can clamp input.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    [DataContract]
    public class SowSheetBreedingFarrowing : SowSheetBreedingEvent
      , ICareerIntegrityBreedingFarrowing
    {
        /*===========================================================================*/
        #region fields ...

        private int _stillbornNumber;
        /// <summary>
        /// Backing fields for the clamped counts below; every other count is an auto-property and
        /// stores whatever it is given.
        /// </summary>
        private int _totalBornNumber;
        private int? _maleLivebornNumber;
        private int? _femaleLivebornNumber;

        #endregion

        #region create ...

        public SowSheetBreedingFarrowing() : base()
        {
            Kind = BreedingEventKind.Farrowing;
            Nature = BreedingEventNature.None;
            // Empty rather than null, so mortality rows can be appended without a null check.
            PigletMortalityValues = new List<PigletMortalityValue>();

            RemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Farrowing };

            // Tagged Piglets and Farrowing, so litter notes are stored apart from the event
            // remarks set above.
            PigletsRemarkValues = new RemarkValues {
                ConceptKind = RemarkConceptKind.Piglets,
                SubConceptKind = RemarkSubConceptKind.Farrowing };
        }

        #endregion

        /*===========================================================================*/
        #region propriétés ...

        [DataMember]
        public int LivebornNumber { get; set; }

        /// <summary>
        /// Not clamped, unlike the next two counts. No setter checks that live and stillborn counts
        /// add up to the total born.
        /// </summary>
        [DataMember]
        public int StillbornNumber
        {
            get
            {
                return this._stillbornNumber;
            }
            set
            {
                // Negative input is stored as zero, for example setting -3 reads back as 0. The
                // serializer writes through this property, so deserialized values are clamped the
                // same way.
                if (value < 0)
                {
                    this._stillbornNumber = 0;
                }
                else
                {
                    this._stillbornNumber = value;
                }
            }
        }

        [DataMember]
        public int TotalBornNumber
        {
            get
            {
                return this._totalBornNumber;
            }
            set
            {
                if (value < 0)
                {
                    this._totalBornNumber = 0;
                }
                else
                {
                    this._totalBornNumber = value;
                }
            }
        }

        [DataMember]
        public int? MummifiedNumber { get; set; }

        [DataMember]
        public int? MaleLivebornNumber
        {
            get
            {
                return this._maleLivebornNumber;
            }
            set
            {
                // For a nullable value, null < 0 is false, so null takes the else branch and stays
                // null. Only a real negative number becomes 0.
                if (value < 0)
                {
                    this._maleLivebornNumber = 0;
                }
                else
                {
                    this._maleLivebornNumber = value;
                }
            }
        }

        [DataMember]
        public int? FemaleLivebornNumber
        {
            get
            {
                return this._femaleLivebornNumber;
            }
            set
            {
                if (value < 0)
                {
                    this._femaleLivebornNumber = 0;
                }
                else
                {
                    this._femaleLivebornNumber = value;
                }
            }
        }

        [DataMember]
        public int AdoptedNumber { get; set; }

        [DataMember]
        public int RemovedNumber { get; set; }

        [DataMember]
        public int DeadNumber { get; set; }

        [DataMember]
        public int? KeptNumber { get; set; }

        [DataMember]
        public decimal? LivebornTotalWeight { get; set; }

        [DataMember]
        public Guid? OperatorThirdId { get; set; }

        [DataMember]
        public RemarkValues PigletsRemarkValues { get; set; }

        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly"
          , Justification = "Autorisé dans le projet Entities")]
        public List<PigletMortalityValue> PigletMortalityValues { get; set; }

        /// <summary>
        /// Flags default to false and the tattooing counts default to 0, so a new sheet starts with
        /// no child and no tattooing recorded.
        /// </summary>
        [DataMember]
        public bool ExistChild { get; set; } = false;

        [DataMember]
        public Guid? ChildBreedId { get; set; }

        [DataMember]
        public bool ExistBreederTattooing { get; set; } = false;

        [DataMember]
        public int FemalesTattooingNumber { get; set; }

        [DataMember]
        public int MalesTattooingNumber { get; set; }

        [DataMember]
        public int StillbornsTattooingNumber { get; set; }
        
        /// <summary>
        /// Left null when no tattooing mortality date applies.
        /// </summary>
        [DataMember]
        public DateTime? TattooingsMortalityMinDate { get; set; } = null;

        #endregion
    }
}
