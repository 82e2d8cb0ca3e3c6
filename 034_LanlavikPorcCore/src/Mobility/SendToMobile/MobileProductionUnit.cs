using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile
{
    /// <summary>
    /// Règles de saisie d'une unité de production envoyées au mobile
    /// </summary>
    public class MobileProductionUnit
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du domaine
        /// </summary>
        public Int32 DomainId { get; set; }

        /// <summary>
        /// Nom du domaine
        /// </summary>
        public string DomainName { get; set; }

        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// Nom de l'exploitation
        /// </summary>
        public string FarmName { get; set; }

        /// <summary>
        /// Nom de l'unité de production
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Numéro de site
        /// </summary>
        public string SiteNumber { get; set; }

        /// <summary>
        /// Age minimum des porcelets au sevrage, en jours
        /// </summary>
        public Int32 WeanedByAgeMin { get; set; }

        /// <summary>
        /// Age maximum des porcelets au sevrage, en jours
        /// </summary>
        public Int32 WeanedByAgeMax { get; set; }

        /// <summary>
        /// Message quand aucune bande n'est disponible
        /// </summary>
        public MobileMessage BatchListEmptyErrorId { get; set; }

        /// <summary>
        /// Message quand la bande n'est pas autorisée
        /// </summary>
        public MobileMessage AllowedBatchErrorId { get; set; }

        /// <summary>
        /// Langues installées, séparées par ';'
        /// </summary>
        public string Languages { get; set; }

        /// <summary>
        /// Gestion de l'identification électronique (licence)
        /// </summary>
        public bool ElectronicIdentificationManagement { get; set; }

        /// <summary>
        /// Gestion en bandes
        /// </summary>
        public bool BatchManagement { get; set; }

        /// <summary>
        /// Nombre maximum de nés totaux et momifiés
        /// </summary>
        public Int32 TotalBornAndMummifiedNumberMax { get; set; }

        /// <summary>
        /// Nombre maximum d'adoptés ou retirés
        /// </summary>
        public Int32 AdoptedOrRemovedNumberMax { get; set; }

        /// <summary>
        /// Nombre maximum de sevrés
        /// </summary>
        public Int32 WeanedByNumberMax { get; set; }

        /// <summary>
        /// Poids moyen minimum des sevrés
        /// </summary>
        public decimal AverageWeanedByWeightMin { get; set; }

        /// <summary>
        /// Poids moyen maximum des sevrés
        /// </summary>
        public decimal AverageWeanedByWeightMax { get; set; }

        /// <summary>
        /// Nombre de jours pour considérer la truie gestante
        /// </summary>
        public Int32 NumberOfDaysToSowConsideredPregnant { get; set; }

        /// <summary>
        /// Intervalle moyen saillie - mise bas
        /// </summary>
        public Int32 CoveringFarrowingAverageValue { get; set; }

        /// <summary>
        /// Age moyen au sevrage
        /// </summary>
        public Int32 WeaningAgeAverageValue { get; set; }

        /// <summary>
        /// Méthode des bandes libres
        /// </summary>
        public Int32 FreeBatchMethod { get; set; }

        /// <summary>
        /// Premier jour de la semaine des bandes libres
        /// </summary>
        public Int32 FirstDayOfWeekFreeBatch { get; set; }

        /// <summary>
        /// Message quand la date précède celle du dernier événement
        /// </summary>
        public MobileMessage LastEventDateErrorId { get; set; }

        /// <summary>
        /// Message de l'épaisseur de lard
        /// </summary>
        public MobileMessage BackfatThicknessErrorId { get; set; }

        /// <summary>
        /// Saisie des chaleurs
        /// </summary>
        public bool InputHeat { get; set; }

        /// <summary>
        /// Saisie des saillies
        /// </summary>
        public bool InputCovering { get; set; }

        /// <summary>
        /// Saisie des échographies
        /// </summary>
        public bool InputUltrasonography { get; set; }

        /// <summary>
        /// Saisie des mises bas
        /// </summary>
        public bool InputFarrowing { get; set; }

        /// <summary>
        /// Saisie des sevrages
        /// </summary>
        public bool InputWeaning { get; set; }

        /// <summary>
        /// Saisie des sorties
        /// </summary>
        public bool InputOutput { get; set; }

        /// <summary>
        /// Poids moyen au sevrage
        /// </summary>
        public decimal WeanedByWeightAverageValue { get; set; }

        /// <summary>
        /// Gestion de la localisation des reproducteurs
        /// </summary>
        public bool BreederLocalizationManagement { get; set; }

        /// <summary>
        /// Gestion sanitaire (licence)
        /// </summary>
        public bool HealthManagement { get; set; }

        /// <summary>
        /// Saisie des tatouages (licence)
        /// </summary>
        public bool InputTattooing { get; set; }

        /// <summary>
        /// Tatouage sans type génétique
        /// </summary>
        public bool IsTattooingWithoutCrossBreed { get; set; }

        /// <summary>
        /// Type d'identification
        /// </summary>
        public Int32? IdentificationKind { get; set; }

        /// <summary>
        /// Nombre minimum de tétines
        /// </summary>
        public Int32 TattooingTeatsNumberMin { get; set; }

        /// <summary>
        /// Nombre maximum de tétines
        /// </summary>
        public Int32 TattooingTeatsNumberMax { get; set; }

        /// <summary>
        /// Saisie du numéro spécifique
        /// </summary>
        public bool InputSpecificNo { get; set; }

        /// <summary>
        /// Nombre de remarques de tatouage
        /// </summary>
        public Int32 InputTattooingRemarksNumber { get; set; }

        /// <summary>
        /// Saisie de la race
        /// </summary>
        public bool InputBreed { get; set; }

        /// <summary>
        /// Mode de saisie des adoptés, retirés et morts
        /// </summary>
        public Int32 AdoptedRemovedDeadInputMode { get; set; }

        /// <summary>
        /// Saisie des tétines
        /// </summary>
        public bool InputTeats { get; set; }

        /// <summary>
        /// Saisie des truies à réformer
        /// </summary>
        public bool InputSowToReform { get; set; }

        /// <summary>
        /// Saisie du commentaire de traitement
        /// </summary>
        public bool InputHealthTreatmentComment { get; set; }

        /// <summary>
        /// Saisie des protocoles sanitaires
        /// </summary>
        public bool InputHealthProtocol { get; set; }

        /// <summary>
        /// Affichage du suivi d'activité
        /// </summary>
        public bool ShowActivityFollowUp { get; set; }
    }
}
