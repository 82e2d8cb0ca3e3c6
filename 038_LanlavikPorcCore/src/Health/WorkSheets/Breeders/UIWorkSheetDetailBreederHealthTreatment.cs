using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Health.WorkSheets.Breeders
{
    /// <summary>
    /// Détail d'un traitement sanitaire chez les reproducteurs.
    /// <para>Classe utilisée pour remplir la feuille de travail des traitements chez les reproducteurs.</para> 
    /// </summary>
    public class UIWorkSheetDetailBreederHealthTreatment
    {
        /// <summary>
        /// Identifiant du reproducteur
        /// </summary>
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro complémentaire du reproducteur
        /// </summary>
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Numéro du cheptel du reproducteur
        /// </summary>
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro de boucle du reproducteur
        /// </summary>
        public string EarTagNo { get; set; }

        /// <summary>
        /// Numéro spécifique du reproducteur
        /// </summary>
        public string SpecificNo { get; set; }

        /// <summary>
        /// Nom (racine de pedigree) du verrat
        /// </summary>
        /// <remarks>Peut-être null pour les femelles.</remarks>
        public string BoarName { get; set; }

        /// <summary>
        /// Sexe du reproducteur
        /// </summary>
        public Sex? Sex { get; set; }

        /// <summary>
        /// Code race du reproducteur
        /// </summary>
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de réalisation prévue du traitement
        /// </summary>
        public DateTime? ScheduledDate { get; set; }

        /// <summary>
        /// Numéro de la semaine ISO 8601 du jour de réalisation prévue du traitement
        /// </summary>
        public string ScheduledWeekNumber { get; set; }

        /// <summary>
        /// Jour de réalisation prévue du traitement (du lundi au dimanche)
        /// </summary>
        public string ScheduledDay { get; set; }

        /// <summary>
        /// Date de réalisation du traitement
        /// </summary>
        public DateTime? TreatmentDate { get; set; }

        /// <summary>
        /// Nom du protocole
        /// </summary>
        public string HealthProtocolName { get; set; }

        /// <summary>
        /// Code du protocole
        /// </summary>
        public string HealthProtocolShortName { get; set; }

        /// <summary>
        /// Nom de la classe thérapeutique
        /// </summary>
        public string TherapeuticClassName { get; set; }

        /// <summary>
        /// Nom du produit vétérinaire
        /// </summary>
        public string VeterinaryProductName { get; set; }

        /// <summary>
        /// Code du produit vétérinaire
        /// </summary>
        public string VeterinaryProductShortName { get; set; }
        
        /// <summary>
        /// Code de la classe thérapeutique correspondant au second niveau de juxtaposition, formé de deux ou trois caractères 
        /// </summary>
        public string TherapeuticClassCode { get; set; }

        /// <summary>
        /// Nature du traitement
        /// </summary>
        public string TreatmentKind { get; set; }

        /// <summary>
        /// Dose administrée
        /// </summary>
        /// <remarks>Peut être null dans le cas d'un vaccin réalisé par un vétérinaire sans protocole prédéfini.</remarks>
        public decimal? DoseLevel { get; set; }

        /// <summary>
        /// Identifiant de l’unité sanitaire
        /// </summary>
        /// <remarks>Peut être null dans le cas d'un vaccin réalisé par un vétérinaire sans protocole prédéfini.</remarks>
        public int? HealthUnitId { get; set; }

        /// <summary>
        /// Identifiant du facteur unitaire
        /// </summary>
        /// <remarks>Peut être null dans le cas d'un vaccin réalisé par un vétérinaire sans protocole prédéfini.</remarks>
        public int? UnitFactorId { get; set; }

        /// <summary>
        /// Durée du traitement, en jours
        /// </summary>
        /// <remarks>Peut être null dans le cas d'un vaccin réalisé par un vétérinaire sans protocole prédéfini.</remarks>
        public int? Duration { get; set; }

        /// <summary>
        /// Durée de l'intervalle de médication, en heures
        /// </summary>
        /// <remarks>Peut être null dans le cas d'un vaccin réalisé par un vétérinaire sans protocole prédéfini.</remarks>
        public int? MedicationInterval { get; set; }

        /// <summary>
        /// Nom de la voie d’administration
        /// </summary>
        public string AdministrationRouteName { get; set; }

        /// <summary>
        /// Délai d’attente (en jours)
        /// </summary>
        public int? WithdrawalPeriod { get; set; }

        /// <summary>
        /// Délai d’attente spécifique pour la Chine (en jours)
        /// </summary>
        public int? ChineWithdrawalPeriod { get; set; }

        /// <summary>
        /// Nom du motif sanitaire
        /// </summary>
        public string HealthReasonName { get; set; }

        /// <summary>
        /// Libellé du lot des reproducteurs
        /// </summary>
        public string BatchName { get; set; }

        /// <summary>
        /// Identifiants des lots de groupes de sevrage concernés par le traitement
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Identifiant de la localisation F.P.C.
        /// </summary>
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Vrai si la truie est une cochette, faux dans le cas contraire
        /// </summary>
        public bool IsGilt { get; set; }

        /// <summary>
        /// Date d’entrée dans le troupeau de reproduction
        /// </summary>
        public DateTime? EntryDate { get; set; }

        /// <summary>
        /// Rang de la truie à l’entré dans le troupeau de reproduction
        /// </summary>
        public int? EntryParity { get; set; }

        /// <summary>
        /// Rang actuel de la truie
        /// </summary>
        /// <remarks>Peut être null pour les verrats.</remarks>
        public int? Parity { get; set; }

        /// <summary>
        /// Vrai si la truie est gestante/en lactation, faux dans le cas contraire
        /// </summary>
        /// <remarks>Peut être null pour les verrats.</remarks>
        public bool? ExistsCovering { get; set; }

        /// <summary>
        /// Date de sortie du reproducteur
        /// </summary>
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Nature de l'évènement de sortie
        /// </summary>
        public BreedingEventNature? OutputNature { get; set; }

        /// <summary>
        /// Nature de la saillie (si le reproducteur est saillant)
        /// </summary>
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Nature du dernier evenement du reproducteur
        /// </summary>
        public BreedingEventNature? LastEventNature { get; set; }

        /// <summary>
        /// Date du dernier evenement du reproducteur
        /// </summary>
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Rang a la date du dernier evenement du reproducteur
        /// </summary>
        public int? LastEventParity { get; set; }

        /// <summary>
        /// Vrai si le reproducteur est à réformer, faux dans le cas contraire
        /// </summary>		
        public bool? ToCull { get; set; }

        /// <summary>
        /// Age courant du reproducteur (mises bas / saillies) exprimée en jours
        /// </summary>
        public int? PregnancyDuration { get; set; }

        /// <summary>
        /// Clé de tri pour les lignes libres
        /// </summary>
        public int SortFreeLine { get; set; }
    }
}
