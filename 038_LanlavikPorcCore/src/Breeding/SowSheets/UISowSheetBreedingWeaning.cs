using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.Remarks;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Weaning row of the sow sheet, extended with adoption, removal and death counts and with the
    /// piglet remark and mortality values.
    /// </summary>
    public class UISowSheetBreedingWeaning : SowSheetBreedingWeaning
    {
        public UISowSheetBreedingWeaning()
        {
            // The remark values are created already tied to the farrowing concept and the piglets
            // sub-concept. Replacing this object drops those two kinds unless the new one sets
            // them too.
            this.PigletsRemarkValues = new RemarkValues()
                {
                    ConceptKind = RemarkConceptKind.Farrowing,
                    SubConceptKind = RemarkSubConceptKind.Piglet
                };

            // Mortality causes start empty, never null, so they can be filled one cause at a time
            // for the dead piglets.
            this.PigletMortalityValues = new List<PigletMortalityValue>();
        }
        /// <summary>
        /// Nb adoptés
        /// </summary>
        public int AdoptedNumber { get; set; }
        /// <summary>
        /// Nb retirés
        /// </summary>
        public int RemovedNumber { get; set; }
        /// <summary>
        /// Nb morts
        /// </summary>
        public int DeadNumber { get; set; }
        /// <summary>
        /// Valeurs des repères des porcelets (synchronisation avec Entities.SowSheetBreedingWeaning.PigletRemarksValue)
        /// </summary>
        public RemarkValues PigletsRemarkValues { get; set; }
        /// <summary>
        /// Valeurs des causes de mortalité pour les porcelets morts à la mise bas 
        /// (synchronisation avec Entities.SowSheetBreedingWeaning.PigletsdeadNumber)
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<PigletMortalityValue> PigletMortalityValues { get; set; }
    }
}
