/*
 * Parameter bag for a date calculation: a base operation date with a kind and amount, an interval,
 * the wanted result kind, and breeding context such as production unit, batch mode, batch and key
 * sow dates.
 */
using System;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Common.Tools.DateCalculators
{
    public class DateCalculator
    {
        /// <summary>
        /// Both dates default to DateTime.Today, the local date at midnight, so an unconfigured
        /// instance calculates from today.
        /// </summary>
        public DateCalculator()
        {
            OperationDate = DateTime.Today;
            IntervalDateBegin = DateTime.Today;
        }

        public DateTime OperationDate { get; set; }
        public DateCalculatorOperationKind OperationKind { get; set; }
        public int OperationScalarValue { get; set; }

        public DateTime IntervalDateBegin { get; set; }
        public DateTime? IntervalDateEnd { get; set; }

        public DateCalculatorResultKind ResultKind { get; set; }
        public Guid? ProductionUnitId { get; set; }
        public BatchesManagementMode BatchesManagementMode { get; set; }
        public Guid? BatchId { get; set; }
        public DateTime? CoveringDate { get; set; }
        public DateTime? FarrowingDate { get; set; }
        public DateTime? WeaningDate { get; set; }
        public int CoveringFarrowingValue { get; set; }
        public int AgeInTheWeaning { get; set; }
    }
}
