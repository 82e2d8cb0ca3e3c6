namespace Lanlavik.Porc.Core.Health.Reports.Iterations
{
    ///<summary>Classe de l'Item des données d'entrées des Traitements sanitaires</summary>
//Cette balise doit etre a la fin du summary
//Balise iterationInputItemName::ReportIterationInputHealthTreatmentItem
    public class ReportIterationInputHealthTreatmentItem
    {
        /// <summary>
        /// This class has no data-contract attributes. It is filled by the report input code, not
        /// sent over WCF.
        /// </summary>
        public string VeterinaryProductName { get; set; }
        public string VeterinaryProductName2 { get; set; }
    } // fin de la classe
}
