/*
 * Pairs a treatment report with a label and a help address.
 */
using System;

namespace Lanlavik.Progiciel.Data.Treatment
{
    public class TreatmentDetailParameters
    {
        public TreatmentReport TreatmentReport { get; set; }

        public string SpecificLabel { get; set; }
        public Uri TreatmentHelpUrl { get; set; }

        /// <summary>
        /// True only when a help Uri is set and its string form is not empty.
        /// </summary>
        public bool IsTreatmentHelpButtonVisible => !(TreatmentHelpUrl is null) && (!string.IsNullOrEmpty(TreatmentHelpUrl.ToString()));
    }
}
