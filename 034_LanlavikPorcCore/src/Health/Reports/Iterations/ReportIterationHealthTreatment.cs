using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Reports.Iterations
{
    ///<summary>Classe de l'Item des données de l'itération</summary>
//Cette balise doit etre a la fin du summary
//Balise iterationName::ReportIterationHealthTreatmentItem
    public class ReportIterationHealthTreatmentItem
    {
        #region Propriétés
        /// <summary>
        /// The report engine binds to these properties by name. Renaming one breaks every template
        /// field that refers to it.
        /// </summary>
        public string RegisterNo { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// Parity is a non-nullable int, so an animal with no parity shows as 0. ParityDisplay
        /// carries any other text to print.
        /// </summary>
        public int Parity { get; set; }
        public string ParityDisplay { get; set; }
        public string BatchName { get; set; }
        public string LocalizationCode { get; set; }
        public DateTime? TreatmentDate { get; set; }
        public string VeterinaryProductName { get; set; }
        public string VeterinaryProductShortName { get; set; }
        /// <summary>
        /// Most of the treatment values are nullable here, unlike in the log records, so the report
        /// can leave a cell empty instead of printing a zero.
        /// </summary>
        public decimal? DoseLevel { get; set; }
        public string HealthUnit { get; set; }
        public string UnitFactor { get; set; }
        /// <summary>
        /// This holds the already-formatted unit text. HealthUnit and UnitFactor keep the separate
        /// parts.
        /// </summary>
        public string HealthUnitFactor { get; set; }
        public string Posilogy { get; set; }
        public string AdministrationRoute { get; set; }
        public int? Duration { get; set; }
        public int? MedicationInterval { get; set; }
        public int? WithdrawalPeriod { get; set; }
        public int? ChineWithdrawalPeriod { get; set; }
        public DateTime? SlaughterDateMin { get; set; }
        public DateTime? ChineSlaughterDateMin { get; set; }
        public string TherapeuticClass { get; set; }
        public string HealthReason { get; set; }
        public string OperatorName { get; set; }
        public string PrescriberName { get; set; }
        public string Comment { get; set; }
        public string PrescriptionNo { get; set; }
        public string Nature { get; set; }
        public string Kind { get; set; }
        #endregion
    } // fin de la classe

    ///<summary>Classe d'initialisation du filtre de l'itération</summary>
    //Cette balise doit etre a la fin du summary
    //Balise iterationInputName::ReportIterationHealthTreatment
    public class ReportIterationInputHealthTreatment
    {
    } // fin de la classe

    ///<summary>Classe de l'entete et footer du html/section de l'itération</summary>
    //Cette balise doit etre a la fin du summary
    //Balise iterationInputName::ReportIterationHealthTreatment
    public class ReportIterationHealthTreatment
    {
        #region Propriétés
        /// <summary>
        /// Each header string is text shown above the matching item column. Adding a column takes a
        /// property here and one on the item.
        /// </summary>
        public string Title { get; set; }
        public string RegisterNoHeader { get; set; }
        public string SexHeader { get; set; }
        public string ParityHeader { get; set; }
        public string TreatmentDateHeader { get; set; }
        public string VeterinaryProductNameHeader { get; set; }
        public string DoseLevelHeader { get; set; }
        public string HealthUnitFactorHeader { get; set; }
        public string AdministrationRouteHeader { get; set; }
        public string DurationHeader { get; set; }
        public string WithdrawalPeriodHeader { get; set; }
        public string SlaughterDateMinHeader { get; set; }
        #endregion
    } // fin de la classe
}
