using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Ligm les différentes propreitétés de la requete future
    /// </summary>
    [DataContract]
    public class SowBatchCriterion
    {
        /// <summary>
        /// Identifiant de la brebis
        /// </summary>
        /// <remarks>
        /// Double key, première clé d'une concaténation des deux clés
        /// </remarks>
        [DataMember(Name = "I1", EmitDefaultValue = false)]
        [Lanlavik.Data.Key]
        public Guid SowId { get; set; }

        /// <summary>
        /// Identifiant du lot concerné par les regroupements de résultat sur les lots.
        /// correspond donc à l'identifiant du lot de la mise bas concernée.
        /// </summary>
        [DataMember(Name = "J1", EmitDefaultValue = false)]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// date de début du lot pour affichage
        /// </summary>
        [DataMember(Name = "K1", EmitDefaultValue = false)]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// date de fin du lot pour affichage
        /// </summary>
        [DataMember(Name = "L1", EmitDefaultValue = false)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Correspond au numéro d'identification de la brebis (ou parité) sur lequel doit porter le calcul
        /// </summary>
        [DataMember(Name = "E1", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro d'identification 
        /// </summary>
        [DataMember(Name = "F1", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        [DataMember(Name = "H1", EmitDefaultValue = false)]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Identifiant de la dernière saillie.
        /// </summary>
        /// <remarks>
        /// Key : Dernière Id de la concaténation des deux clés de SowId == null pour savoir si on ajoute des résultats ou non quand il y a plusieurs Lignes
        /// </remarks>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        [Lanlavik.Data.Key]
        public Guid? CoveringId { get; set; }

        /// <summary>
        /// Date de la saillie
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public DateTime? CoveringDate { get; set; }

        /// <summary>
        /// Niveau de parité des brebis au moment de l'évènement de saillie
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public int? Parity { get; set; }

        /// <summary>
        /// Kind of the event which finished the batch (sow exit)
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public BreedingEventKind? BatchExitKind { get; set; }

        /// <summary>
        /// Nature of the event which finished the batch (sow exit)
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public BreedingEventNature? BatchExitNature { get; set; }

        /// <summary>
        /// Date d'Evt sortie
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public DateTime? BatchExitDate { get; set; }

        /// <summary>
        /// Etat de gestation à l'Evt sortie
        /// </summary>
        [DataMember(Name = "G1", EmitDefaultValue = false)]
        public PregnancyState? BatchExitPregnancy { get; set; }

        /// <summary>
        /// Moment de la saillie 
        /// </summary>
        /// Correspond aux données du code de mesure qui doi tjs rester dans un ordre défini, on le met entré en Enum et on stock la valeur 
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public Common.DayMoment? CoveringMoment { get; set; }

        /// <summary>
        /// Ordre de la saillie dans le cas où il y en a eu plusieurs à la suite.
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public int? CoveringOrder { get; set; }

        /// <summary>
        /// Identifiant du type de saillie. Saillie pour engraisser ou saillie en remplacement (i.e mise base)
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public Guid? CoveringTypeId { get; set; }

        /// <summary>
        /// Identifiant du/des verrats de la saillie
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Les propriétés de collection devraient être en lecture seule")]
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public List<Guid> BoarIds { get; set; }

        /// <summary>
        /// Mise base au retour d'allaitement
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public Boolean? IsFertilizedCovering { get; set; }

        /// <summary>
        /// Date de la fin d'allaitement de la mise bas précédente
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public DateTime? PreviousWeaningDate { get; set; }

        /// <summary>
        /// Date de la mise bas 
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }

        /// <summary>
        /// Nb d'animaux nés vivants
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        public Int32? LivebornNumber { get; set; }

        /// <summary>
        /// Nb d'animaux nés vivants mâles
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public Int32? MaleLivebornNumber { get; set; }

        /// <summary>
        /// Poids total des animaux nés vivants
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public Decimal? LivebornTotalWeight { get; set; }

        /// <summary>
        /// Poids moyen des animaux nés vivants
        /// </summary>
        [DataMember(Name = "Q1", EmitDefaultValue = false)]
        public Decimal? LivebornAverageWeight { get; set; }

        /// <summary>
        /// Nbe d'animaux nés finalement gardés sur PDN
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Int32? KeptNumber { get; set; }

        /// <summary>
        /// Nb d'animaux nés mort-nés
        /// </summary>
        [DataMember(Name = "S", EmitDefaultValue = false)]
        public Int32? StillbornNumber { get; set; }

        /// <summary>
        /// Nb d'animaux nés mommifiés
        /// </summary>
        [DataMember(Name = "T", EmitDefaultValue = false)]
        public Int32? MummifiedNumber { get; set; }

        /// <summary>
        /// Nb d'animaux sevrés par institut, morts sur l'élevage ou supprimés à l'allaitement
        /// </summary>
        [DataMember(Name = "U", EmitDefaultValue = false)]
        public Int32? DeadNumber { get; set; }

        /// <summary>
        /// Nb d'animaux sevrés en adoption
        /// </summary>
        [DataMember(Name = "V", EmitDefaultValue = false)]
        public Int32? AdoptedNumber { get; set; }

        /// <summary>
        /// Nb d'animaux sevrés en transfert
        /// </summary>
        [DataMember(Name = "W", EmitDefaultValue = false)]
        public Int32? RemovedNumber { get; set; }

        /// <summary>
        /// Date du sevrage
        /// </summary>
        [DataMember(Name = "X", EmitDefaultValue = false)]
        [Lanlavik.Data.Key]
        public DateTime? WeaningDate { get; set; }

        /// <summary>
        /// Nature de l'évt qui a entraîné le sevrage
        /// </summary>
        [DataMember(Name = "Y", EmitDefaultValue = false)]
        [Lanlavik.Data.Key]
        public BreedingEventNature? WeaningNature { get; set; }

        /// <summary>
        /// Nb d'animaux sevrés
        /// </summary>
        [DataMember(Name = "Z", EmitDefaultValue = false)]
        public int? WeanedByNumber { get; set; }

        /// <summary>
        /// Poids moyen des animaux sevrés
        /// </summary>
        [DataMember(Name = "2", EmitDefaultValue = false)]
        public Decimal? WeanedAverageWeight { get; set; }

        /// <summary>
        /// Poids total des animaux sevrés
        /// </summary>
        [DataMember(Name = "3", EmitDefaultValue = false)]
        public Decimal? WeanedTotalWeight { get; set; }

        /// <summary>
        /// Age moyen des animaux sevrés
        /// </summary>
        [DataMember(Name = "4", EmitDefaultValue = false)]
        public Decimal? WeanedAverageAge { get; set; }

        /// <summary>
        /// Intervalle entre le sevrage et l'évt sortie - calcul un peu spécial  suivant les types d'évt de sortie
        /// </summary>
        [DataMember(Name = "5", EmitDefaultValue = false)]
        public Int32? BatchExitCoveringInterval { get; set; }

        /// <summary>
        /// Date fin - Date début
        /// </summary>
        [DataMember(Name = "6", EmitDefaultValue = false)]
        public Int32? PregnancyDuration { get; set; }

        /// <summary>
        /// Nb d'animaux nés vivants femelles
        /// </summary>
        [DataMember(Name = "7", EmitDefaultValue = false)]
        public Int32? FemaleLivebornNumber { get; set; }

        /// <summary>
        /// Nb total d'animaux nés
        /// </summary>
        [DataMember(Name = "8", EmitDefaultValue = false)]
        public Int32? TotalBornNumber { get; set; }

        /// <summary>
        /// Balance entre le nombre d'adoptés et le nombre d'animaux retirés
        /// </summary>
        [DataMember(Name = "9", EmitDefaultValue = false)]
        public Int32? AdoptedRemovedBalance { get; set; }

        /// <summary>
        /// Intervalle entre sevrage et mise en incitation 
        /// </summary>
        [DataMember(Name = "10", EmitDefaultValue = false)]
        public Decimal? IntervalWeaningFertilizingCovering { get; set; }

        /// <summary>
        /// Nourricière n°
        /// </summary>
        [DataMember(Name = "M1", EmitDefaultValue = false)]
        public string NursingRobotCode { get; set; }

        /// <summary>
        /// Nourricière nom
        /// </summary>
        [DataMember(Name = "N1", EmitDefaultValue = false)]
        public string NursingRobotName { get; set; }

        /// <summary>
        /// Sexe Y Femelle / M Mâle
        /// </summary>
        [DataMember(Name = "O1", EmitDefaultValue = false)]
        public Sex? Sex { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SowBatchCriterion()
        {
            // BoarIds starts as an empty list so that boars of a covering can be added directly.
            // Because the member uses EmitDefaultValue = false, a null list is left out of the
            // message, while an empty list is still written since it is not the default. On
            // deserialization this constructor does not run, so a message without the K member
            // yields a null BoarIds, and readers of received instances still need a null check.
            BoarIds = new List<Guid>();
        }
    }
}
