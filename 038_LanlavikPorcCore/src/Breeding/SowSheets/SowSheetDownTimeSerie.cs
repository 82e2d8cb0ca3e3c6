/*
 * One row of per-parity figures for a sow sheet: a parity label and nullable day counts for
 * several down time kinds, pregnancy and nursing, each paired with its tooltip text.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.Remarks;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public class SowSheetDownTimeSerie
    {
        public int Parity { get; set; }
        /// <summary>
        /// Negated parity, computed on each read with no setter, so an ascending sort on Order
        /// lists higher parities first; for example parities 1, 2, 3 give orders -1, -2, -3.
        /// </summary>
        public int Order { get { return Parity * -1; } }

        public string ParityLabel { get; set; }

        public int? EntryCoveringDownTimeNumber { get; set; }
        public string EntryCoveringDownTimeToolTipText { get; set; }
        public int? WFSIDownTimeNumber { get; set; }
        public string WFSIDownTimeToolTipText { get; set; }

        public int? HeatReturnDownTimeNumber { get; set; }
        public string HeatReturnDownTimeToolTipText { get; set; }

        public int? CullingDownTimeNumber { get; set; }
        public string CullingDownTimeToolTipText { get; set; }

        public int? PregnancyDayNumber { get; set; }
        public string PregnancyDayToolTipText { get; set; }

        public int? NursingDayNumber { get; set; }
        public string NursingDayToolTipText { get; set; }

        public int? AbortionDownTimeNumber { get; set; }
        public string AbortionDownTimeToolTipText { get; set; }
    }
}
