using System;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public static partial class SowSheetRule
    {
        /// <summary>
        /// True when <paramref name="weaning"/> closes the cycle before <paramref name="farrowing"/>: a weaning of the
        /// previous parity, dated on or before the farrowing.
        /// </summary>
        public static bool IsFarrowingOccuredAfterWeaning(SowSheetBreedingFarrowing farrowing, SowSheetBreedingWeaning weaning)
        {
            return farrowing != null && weaning != null
                && weaning.Parity == farrowing.Parity - 1
                && DateHelper.IsLessThanOrEqualTo(weaning.EventDate, farrowing.EventDate) == true;
        }

        /// <summary>
        /// True when <paramref name="weaning"/> belongs to the cycle of <paramref name="farrowing"/>: a weaning of the same
        /// parity, dated on or after the farrowing.
        /// </summary>
        public static bool IsFarrowingOccuredBeforeWeaning(SowSheetBreedingFarrowing farrowing, SowSheetBreedingWeaning weaning)
        {
            return farrowing != null && weaning != null
                && weaning.Parity == farrowing.Parity
                && DateHelper.IsLessThanOrEqualTo(farrowing.EventDate, weaning.EventDate) == true;
        }
    }
}
