/*
 * One tattooed piglet record tied to a breeding event, with its numbers, sex, status flags,
 * mortality, teat counts and an optional DeliveryId. It is a plain data object with no checks
 * between its fields.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Genetic
{
    public class MobileTattooing
    {
        #region Properties
        public Guid Id { get; set; }
        public Guid ProductionUnitId { get; set; }
        public Guid BreedingEventId { get; set; }
        public string TattooingNo { get; set; }
        public string EarTagNo { get; set; }
        public string SpecificNo { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// The five status flags are independent bools that read false until set.
        /// </summary>
        public bool IsStillborn { get; set; }
        public bool IsCastrated { get; set; }
        public bool IsDead { get; set; }
        public bool IsRenewal { get; set; }
        public bool IsSold { get; set; }
        /// <summary>
        /// PigletMortalityId and PigletMortalityDate are both nullable, and nothing here requires
        /// them to be set together.
        /// </summary>
        public Guid? PigletMortalityId { get; set; }
        public DateTime? PigletMortalityDate { get; set; }
        /// <summary>
        /// Teat counts come as total good and bad counts and as left and right counts, all
        /// nullable. The totals line up by name with TeatsTest on MobileCrossBreed and the sided
        /// counts with LeftRightTeatsTest.
        /// </summary>
        public int? GoodTeatsNumber { get; set; }
        public int? BadTeatsNumber { get; set; }
        public int? GoodRightTeatsNumber { get; set; }
        public int? GoodLeftTeatsNumber { get; set; }
        public int? BadRightTeatsNumber { get; set; }
        public int? BadLeftTeatsNumber { get; set; }
        public Guid? DeliveryId { get; set; }
        #endregion Properties
    }
}
