/*
 * One cross-breed entry linking optional father, mother and child breed Ids. Its flags choose
 * which tattooing and teat tests apply, and its string settings describe the tattooing and
 * specific numbering. It is a plain data object with no logic.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic
{
    public class MobileCrossBreed
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// All three breed Ids are nullable, so any of them may be left out.
        /// </summary>
        public Guid? FatherBreedId { get; set; }
        public Guid? MotherBreedId { get; set; }
        public Guid? ChildBreedId { get; set; }
        /// <summary>
        /// The three tattooing flags and three teat test flags are bools that read false until set.
        /// </summary>
        public bool FemalesTattooing { get; set; }
        public bool MalesTattooing { get; set; }
        public bool StillbornsTattooing { get; set; }
        public bool TeatsTest { get; set; }
        public bool LeftRightTeatsTest { get; set; }
        public bool BadGoodTeatsTest { get; set; }
        public bool Visible { get; set; }
        public string CoveringCondition { get; set; }
        /// <summary>
        /// Tattooing kind, order, first and last values and mask are all free strings, with no
        /// format checked in this class.
        /// </summary>
        public string TattooingKind { get; set; }
        public string TattooingOrder { get; set; }
        public string FirstTattooing { get; set; }
        public string LastTattooing { get; set; }
        public string TattooingMask { get; set; }
        /// <summary>
        /// TattooingNewYearIncrement is a separate bool beside the mask strings.
        /// </summary>
        public bool TattooingNewYearIncrement { get; set; }
        /// <summary>
        /// The specific number settings mirror the tattooing ones as kind, first, last and mask
        /// strings.
        /// </summary>
        public string SpecificTattooingKind { get; set; }
        public string FirstSpecificNumber { get; set; }
        public string LastSpecificNumber { get; set; }
        public string SpecificNumberMask { get; set; }
        #endregion Properties
    }
}
