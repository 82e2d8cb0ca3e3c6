/*
 * One batch, keyed by Id and BatchKey, with a required ReferenceDate and optional covering,
 * farrowing and weaning date windows. It is a plain data object with no checks of its own.
 */
using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    public class MobileBatch
    {
        #region Properties
        public Guid ProductionUnitId { get; set; }
        public Guid Id { get; set; }
        public string BatchKey { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ReferenceDate is the only non-nullable date here and holds DateTime.MinValue until set.
        /// </summary>
        public DateTime ReferenceDate { get; set; }
        /// <summary>
        /// Covering, farrowing and weaning each get four nullable dates, declared as allowed min,
        /// expected min, expected max, allowed max. Nothing in this class checks that a set value
        /// keeps that order, or that any of them is set.
        /// </summary>
        public DateTime? CoveringAllowedDateMin { get; set; }
        public DateTime? CoveringExpectedDateMin { get; set; }
        public DateTime? CoveringExpectedDateMax { get; set; }
        public DateTime? CoveringAllowedDateMax { get; set; }
        public DateTime? FarrowingAllowedDateMin { get; set; }
        public DateTime? FarrowingExpectedDateMin { get; set; }
        public DateTime? FarrowingExpectedDateMax { get; set; }
        public DateTime? FarrowingAllowedDateMax { get; set; }
        public DateTime? WeaningAllowedDateMin { get; set; }
        public DateTime? WeaningExpectedDateMin { get; set; }
        public DateTime? WeaningExpectedDateMax { get; set; }
        public DateTime? WeaningAllowedDateMax { get; set; }
        /// <summary>
        /// WeaningTheoreticalDate stands alone beside the weaning window and may also be null.
        /// </summary>
        public DateTime? WeaningTheoreticalDate { get; set; }
        #endregion Properties
    }
}
