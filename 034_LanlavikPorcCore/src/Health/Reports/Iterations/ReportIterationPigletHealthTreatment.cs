/*
 * Two plain data classes for one report iteration on piglet health treatments: the item class
 * carries one row per treatment, and the second class carries the title and the column header
 * labels. Several values appear twice, as a raw value and as a ready-made display string.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.Reports.Iterations
{
    ///<summary>Classe de l'Item des données de l'itération</summary>
//Cette balise doit etre a la fin du summary
//Balise iterationName::ReportIterationPigletHealthTreatmentItem
    public class ReportIterationPigletHealthTreatmentItem
    {
        public string RegisterNo { get; set; }
        public string Sex { get; set; }
        public int Parity { get; set; }
        /// <summary>
        /// ParityDisplay is a separate text field next to the numeric Parity, so the shown text
        /// need not be derived from it here.
        /// </summary>
        public string ParityDisplay { get; set; }
        public string BatchName { get; set; }
        public string LocalizationCode { get; set; }
        public DateTime? TreatmentDate { get; set; }
        /// <summary>
        /// AllPiglet and PigletsNumber are nullable, so a row may leave either count empty.
        /// </summary>
        public int? AllPiglet { get; set; }
        public int? PigletsNumber { get; set; }
        /// <summary>
        /// PigletsNumberDisplay carries the printed form of the count, independent of
        /// PigletsNumber.
        /// </summary>
        public string PigletsNumberDisplay { get; set; }
        public string VeterinaryProductName { get; set; }
        public string VeterinaryProductShortName { get; set; }
        public decimal? DoseLevel { get; set; }
        public string HealthUnit { get; set; }
        public string UnitFactor { get; set; }
        /// <summary>
        /// HealthUnitFactor sits beside HealthUnit and UnitFactor; the header class offers a single
        /// column label for it, HealthUnitFactorHeader.
        /// </summary>
        public string HealthUnitFactor { get; set; }
        public string Posilogy { get; set; }
        public string AdministrationRoute { get; set; }
        public int? Duration { get; set; }
        public int? MedicationInterval { get; set; }
        public int? WithdrawalPeriod { get; set; }
        public int? ChineWithdrawalPeriod { get; set; }
        public DateTime? SlaughterDateMin { get; set; }
        /// <summary>
        /// ChineSlaughterDateMin has no matching header label below, unlike SlaughterDateMin.
        /// </summary>
        public DateTime? ChineSlaughterDateMin { get; set; }
        public string TherapeuticClass { get; set; }
        public string HealthReason { get; set; }
        public string OperatorName { get; set; }
        public string PrescriberName { get; set; }
        public string Comment { get; set; }
        public string PrescriptionNo { get; set; }
        public string Kind { get; set; }
    } // fin de la classe
    ///<summary>Classe de l'entete et footer du html de l'itération</summary>
//Cette balise doit etre a la fin du summary
//Balise iterationInputName::ReportIterationPigletHealthTreatment
    public class ReportIterationPigletHealthTreatment
    {
        /// <summary>
        /// Only some item fields have a header label here; Sex, Parity, BatchName, LocalizationCode
        /// and others have none.
        /// </summary>
        public string Title { get; set; }
        public string RegisterNoHeader { get; set; }
        public string TreatmentDateHeader { get; set; }
        /// <summary>
        /// AllPigletHeader and PigletsNumberHeader label the AllPiglet and PigletsNumber item
        /// fields.
        /// </summary>
        public string AllPigletHeader { get; set; }
        public string PigletsNumberHeader { get; set; }
        public string VeterinaryProductNameHeader { get; set; }
        public string DoseLevelHeader { get; set; }
        public string HealthUnitFactorHeader { get; set; }
        public string AdministrationRouteHeader { get; set; }
        public string DurationHeader { get; set; }
        public string WithdrawalPeriodHeader { get; set; }
        public string SlaughterDateMinHeader { get; set; }
    } // fin de la classe
}
