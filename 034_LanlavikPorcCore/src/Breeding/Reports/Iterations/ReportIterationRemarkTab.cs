/*
 * Holds a remark grid for an iteration report: each item row is one remark, identified by Code,
 * Name and its concept and sub-concept kinds, with one text cell for each of sixteen parities. The
 * header carries only the integer ParityMin.
 */
using Lanlavik.Porc.Core.Common.Remarks;
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Iterations
{
    public class ReportIterationRemarkTab
    {
        public Int32 ParityMin { get; set; }
    }

    public class ReportIterationRemarkTabItem
    {
        public String Code { get; set; }

        public String Name { get; set; }

        public RemarkConceptKind ConceptKind { get; set; }

        public RemarkSubConceptKind SubConceptKind { get; set; }

        /// <summary>
        /// Sixteen fixed text columns, Parity1 to Parity16; a parity past the sixteenth has no
        /// property to go in.
        /// </summary>
        public String Parity1 { get; set; }

        public String Parity2 { get; set; }

        public String Parity3 { get; set; }

        public String Parity4 { get; set; }

        public String Parity5 { get; set; }

        public String Parity6 { get; set; }

        public String Parity7 { get; set; }

        public String Parity8 { get; set; }

        public String Parity9 { get; set; }

        public String Parity10 { get; set; }

        public String Parity11 { get; set; }

        public String Parity12 { get; set; }

        public String Parity13 { get; set; }

        public String Parity14 { get; set; }

        public String Parity15 { get; set; }

        public String Parity16 { get; set; }
    }
}
