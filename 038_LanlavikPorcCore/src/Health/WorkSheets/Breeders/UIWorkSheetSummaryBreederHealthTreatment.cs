using System;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Bilan des traitements d'un produit vétérinaire à une date précise.
    /// <para>Classe utilisée pour remplir la feuille de travail &#171;Traitements chez les reproducteurs&#187;.</para>
    /// </summary>
    public class UIWorkSheetSummaryBreederHealthTreatment
    {
        /// <summary>
        /// Libellé du lot des reproducteurs
        /// </summary>
        public string BatchName { get; set; }

        /// <summary>
        /// Nom du produit vétérinaire
        /// </summary>
        public string VeterinaryProductName { get; set; }

        /// <summary>
        /// Code du produit vétérinaire
        /// </summary>
        public string VeterinaryProductShortName { get; set; }

        /// <summary>
        /// Date de réalisation prévue du traitement
        /// </summary>
        public DateTime ScheduledDate { get; set; }

        /// <summary>
        /// Numéro de la semaine ISO 8601 du jour de réalisation prévue du traitement
        /// </summary>
        public string ScheduledWeekNumber { get; set; }

        /// <summary>
        /// Jour de réalisation prévue du traitement (du lundi au dimanche)
        /// </summary>
        public string ScheduledDay { get; set; }

        /// <summary>
        /// Nombre de femelles (hors cochettes) à traiter
        /// </summary>
        public int FemalesNumber { get; set; }

        /// <summary>
        /// Nombre de verrats à traiter
        /// </summary>
        public int BoarsNumber { get; set; }

        /// <summary>
        /// Nombre de cochettes à traiter
        /// </summary>
        public int GiltsNumber { get; set; }

        /// <summary>
        /// Nombre de truies de rang 1 à traiter
        /// </summary>
        public int FirstParitySowsNumber { get; set; }

        /// <summary>
        /// Nombre de truies de rang 2 à traiter
        /// </summary>
        public int ParityTwoSowsNumber { get; set; }

        /// <summary>
        /// Nombre de reproducteurs (femelles et mâles confondus) à traiter
        /// </summary>
        public int BreedersNumber { get; set; }

        /// <summary>
        /// Liste des numéros de reproducteurs concernés par le traitement
        /// </summary>
        public string BreedersList { get; set; }

        /// <summary>
        /// Code de la classe thérapeutique correspondant au second niveau de juxtaposition, formé de deux ou trois caractères 
        /// </summary>
        public string TherapeuticClassCode { get; set; }

        /// <summary>
        /// Nom de la classe thérapeutique
        /// </summary>
        public string TherapeuticClassName { get; set; }

        /// <summary>
        /// Nom du protocole
        /// </summary>
        public string HealthProtocolName { get; set; }

        /// <summary>
        /// Code du protocole
        /// </summary>
        public string HealthProtocolShortName { get; set; }

        /// <summary>
        /// Nom du motif sanitaire
        /// </summary>
        public string HealthReasonName { get; set; }
    }
}
