using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entités pour la lecture

    /// <summary>
    /// Evenement d'élevage à importer
    /// </summary>
    [DataContract]
    public class ImportBreedingEvent
    {
        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        [DataMember]
        public Guid? FarmId { get; set; }

        /// <summary>
        /// Numéro d'individu
        /// </summary>
        [DataMember]
        public string CodeAnimal { get; set; }

        /// <summary>
        /// Identifiant du fiche de l'animal 
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Sexe de l'animal 
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Date de naissance de l'animal
        /// </summary>
        [DataMember]
        public DateTime? Birthdate { get; set; }

        /// <summary>
        /// Identifiant de l'événement 
        /// </summary>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Date de l'événement importé
        /// </summary>
        [DataMember]
        public DateTime? EventDate { get; set; }

        /// <summary>
        /// Type d'événement d'élevage
        /// </summary>
        [DataMember]
        public BreedingEventKind EventKind { get; set; }

        /// <summary>
        /// Nature de l'événement d'élevage
        /// </summary>
        [DataMember]
        public BreedingEventNature EventNature { get; set; }

        /// <summary>
        /// Séquence de M1 à M7 pour les retours de chaleur
        /// </summary>
        /// <remarks>Valeur purement utilisée pour le tri.</remarks>
        [DataMember]
        public int SequenceNumberForSorting { get; set; }

        /// <summary>
        /// Origine de la Parité
        /// </summary>
        [DataMember]
        public int? EventParityOrigin { get; set; }
        /// <summary>
        /// Parité de l'animal à la date de l'event : pas saisie dans evt mais calculée par CreateListEventCo
        /// </summary>
        [DataMember]
        public int? EventParity { get; set; }

        /// <summary>
        /// Numéro de portée
        /// pas saisie dans evt mais calculé par CreateListEventCo
        /// </summary>
        [DataMember]
        public int? EventNumber { get; set; }

        /// <summary>
        /// Unité de production d'origine de l'animal 
        /// </summary>
        [DataMember]
        public Guid? ProductionUnitId { get; set; }

        /// <summary>
        /// Libellé de l'origine de saisie
        /// </summary>
        [DataMember]
        public string EntrySource { get; set; }

        /// <summary>
        /// Loge/salle
        /// </summary>
        [DataMember]
        public string BatchName { get; set; }

        /// <summary>
        /// Tiers lié(client, Fournisseur..)
        /// </summary>
        [DataMember]
        public Guid? ThirdId { get; set; }

        /// <summary>
        /// Type de saillie
        /// </summary>
        [DataMember]
        public string CoveringTypeCode { get; set; }

        /// <summary>
        /// Numero nième Saillie , nieme insémination
        /// </summary>
        [DataMember]
        public int? InterventionNumber { get; set; }

        /// <summary>
        /// Date Saillie / Insémination
        /// </summary>
        [DataMember]
        public DateTime? FertilisingCoveringDate { get; set; }

        #region type verrat identifié ou uni ou plusieurs

        /// <summary>
        /// Code verrat n°1 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string CodeNoBoar1 { get; set; }

        /// <summary>
        /// races verrat n°1 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string BreedCodeBoar1 { get; set; }

        /// <summary>
        /// Identifiant verrat n°1 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public Guid? IdNoBoar1 { get; set; }


        /// <summary>
        /// Code verrat n°2 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string CodeNoBoar2 { get; set; }

        /// <summary>
        /// races verrat n°2 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string BreedCodeBoar2 { get; set; }

        /// <summary>
        /// Identifiant verrat n°2 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public Guid? IdNoBoar2 { get; set; }

        /// <summary>
        /// Code verrat n°3 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string CodeNoBoar3 { get; set; }

        /// <summary>
        /// races verrat n°3 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string BreedCodeBoar3 { get; set; }

        /// <summary>
        /// Identifiant verrat n°3 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public Guid? IdNoBoar3 { get; set; }

        /// <summary>
        /// Code verrat n°4 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string CodeNoBoar4 { get; set; }

        /// <summary>
        /// races verrat n°4 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public string BreedCodeBoar4 { get; set; }

        /// <summary>
        /// Identifiant verrat n°4 utilisé pour une saillie ou pour une insémination
        /// </summary>
        [DataMember]
        public Guid? IdNoBoar4 { get; set; }
        #endregion

        /// <summary>
        /// Moment de la journée : matin ou après-midi
        /// </summary>
        [DataMember]
        public DayMoment DayMoment { get; set; }

        /// <summary>
        /// Nombre de reproductures / Nombre de porcelets morts
        /// </summary>
        [DataMember]
        public int? Runt { get; set; }

        /// <summary>
        /// Nombre de porcelets nés vivants
        /// </summary>
        [DataMember]
        public int? LiveBorn { get; set; }

        /// <summary>
        /// Poids des porcelets nés vivants
        /// </summary>
        [DataMember]
        public decimal? LiveBornWeight { get; set; }

        /// <summary>
        /// Nombre de porcelets Mâle
        /// </summary>
        [DataMember]
        public int? MaleLiveBorn { get; set; }

        /// <summary>
        /// Nombre de porcelets Mort-né
        /// </summary>
        [DataMember]
        public int? StillBorn { get; set; }

        /// <summary>
        /// Nombre de porcelets mammifie
        /// </summary>
        [DataMember]
        public int? Mummified { get; set; }

        /// <summary>
        /// Nombre de porcelets adoptes(en saillie)
        /// </summary>
        [DataMember]
        public int? WeaningAdopted { get; set; }

        /// <summary>
        /// Nombre de porcelets sue(en saillie)
        /// </summary>
        [DataMember]
        public int? WeaningRemoved { get; set; }

        /// <summary>
        /// Nombre de porcelets dead(en saillie)
        /// </summary>
        [DataMember]
        public int? WeaningDead { get; set; }

        /// <summary>
        /// Nombre de porcelets sev(en saillie)
        /// </summary>
        [DataMember]
        public int? WeanedBy { get; set; }

        /// <summary>
        /// Age moyen des porcelets sev(en saillie)
        /// </summary>
        [DataMember]
        public int? WeanedAverageAge { get; set; }

        /// <summary>
        /// Poids total des porcelets sev(en saillie)
        /// </summary>
        [DataMember]
        public decimal? WeanedTotalWeight { get; set; }

        /// <summary>
        /// Tatouage femelles/mâles associés à l'événement Farrowing
        /// </summary>
        [DataMember]
        public bool FarrowingWithTattooing { get; set; }

        /// <summary>
        /// Nombre de femelles tatouees en maternite
        /// </summary>
        [DataMember]
        public int? TattooingFemale { get; set; }

        /// <summary>
        /// Nombre de mâles tatouees en maternite
        /// </summary>
        [DataMember]
        public int? TattooingMale { get; set; }

        /// <summary>
        /// races des porcelets tatouees : pour le moment 1 seule race, pas 1 par porcelet
        /// </summary>
        [DataMember]
        public string TattooingBreedCode { get; set; }

        /// <summary>
        /// Nombre de porcelets adoptes(en sevrage adoptif)
        /// </summary>
        [DataMember]
        public int? AdoptiveWeaningAdopted { get; set; }

        /// <summary>
        /// Nombre de porcelets sue(en sevrage adoptif)
        /// </summary>
        [DataMember]
        public int? AdoptiveWeaningRemoved { get; set; }

        /// <summary>
        /// Nombre de porcelets dead(en sevrage adoptif)
        /// </summary>
        [DataMember]
        public int? AdoptiveWeaningDead { get; set; }

        /// <summary>
        /// Nombre de porcelets sev(en sevrage adoptif)
        /// </summary>
        [DataMember]
        public int? AdoptiveWeanedBy { get; set; }

        /// <summary>
        /// Age moyen des porcelets sev(en sevrage adoptif)
        /// </summary>
        [DataMember]
        public int? AdoptiveWeanedAverageAge { get; set; }

        /// <summary>
        /// Poids total des porcelets sev(en sevrage adoptif)
        /// </summary>
        [DataMember]
        public decimal? AdoptiveWeanedTotalWeight { get; set; }

        /// <summary>
        /// Nombre total de Porcelets morts
        /// </summary>
        [DataMember]
        public int? PigletMortality { get; set; }

        /// <summary>
        /// Date du début de la période de mortalité
        /// </summary>
        [DataMember]
        public DateTime? PigletMortalityFirstDate { get; set; }

        /// <summary>
        /// Date de fin de la période de mortalité
        /// </summary>
        [DataMember]
        public DateTime? PigletMortalityLastDate { get; set; }

        /// <summary>
        /// Date du début de la lactation
        /// </summary>
        [DataMember]
        public DateTime? LactationStartDate { get; set; }

        /// <summary>
        /// Date de fin de la lactation
        /// </summary>
        [DataMember]
        public DateTime? LactationEndDate { get; set; }

        /// <summary>
        /// Code cause de réforme
        /// </summary>
        [DataMember]
        public string CullingCauseCode { get; set; }

        /// <summary>
        /// Mode de sortie extérieur => code cause de réforme en importation PORC
        /// </summary>
        [DataMember]
        public LeavingMode LeavingReason { get; set; }

        /// <summary>
        ///  Etat de gestation
        /// </summary>
        [DataMember]
        public PregnancyState? Pregnancy { get; set; }

        /// <summary>
        /// Mode de vente : seul valeur concernée(pour le moment) SaleReason.Slaughtering
        /// </summary>
        [DataMember]
        public SaleReason? SaleReason { get; set; }

        /// <summary>
        /// Indique si la ligne CSV doit bien créer un évènement physique en base.
        /// Les événements insert/update/delete EltaNo créent ici un event réel.
        /// Les événements création/modification/suppression PORC ne crént pas d'évent
        /// réel et sont traités autrement via l'Id.
        /// </summary>
        /// <remarks>Côté PO.Core, valeur NULLABLE temporairement pour laisser à PO.API un
        /// comportement ancien. A conserver pour EltaNo tant que PO.API n'est appelé
        /// que pour PORC.</remarks>
        [DataMember]
        public bool? IsReal { get; set; }

        /// <summary>
        /// Indique si la valeur doit être supprimée
        /// </summary>
        [DataMember]
        public bool IsDelete { get; set; }
    }

    /// <summary>
    /// Index d'Evenement d'élevage
    /// </summary>
    [DataContract]
    public struct ImportBreedingEventIndex
    {
        /// <summary>
        /// Identifiant d'exploitation
        /// </summary>
        public Guid FarmId { get; set; }

        /// <summary>
        /// Identifiant de l'animal
        /// </summary>
        public Guid BreederId { get; set; }

        /// <summary>
        /// Gets or sets the event date.
        /// </summary>
        /// <value>The event date.</value>
        public DateTime EventDate { get; set; }

        /// <summary>
        /// Gets or sets the kind.
        /// </summary>
        public BreedingEventKind Kind { get; set; }

        /// <summary>
        /// Obtient le code de hachage pour l'instance actuelle.
        /// </summary>
        /// <returns>Code de hachage pour l'instance en cours.</returns>
        public override int GetHashCode()
        {
            // The four hashes are combined with XOR, so the order of the fields does not change
            // the result. For example, 5 ^ 3 and 3 ^ 5 both give 6. Two fields with equal hashes
            // cancel each other out, since x ^ x is 0. The key is meant for hashed lookups, so any
            // field added to Equals has to be added here as well.
            return FarmId.GetHashCode()^ BreederId.GetHashCode() ^ EventDate.Date.GetHashCode() ^ Kind.GetHashCode();
        }

        /// <summary>
        /// Détermine si l'objet spécifié est identique à l'instance actuelle. 
        /// </summary>
        /// <returns>
        /// true si l'objet spécifié est égal à l'objet actuel ; sinon, false.
        /// </returns>
        /// <param name="obj">L'objet à comparer à l'objet actuel.</param>
        public override bool Equals(object obj)
        {
            // Any other type, a boxed value of a different struct, or null returns false. The "is"
            // test already rejects null; the explicit null check only makes that visible.
            if (obj == null || !(obj is ImportBreedingEventIndex)) return false;
            // Unboxing copies the struct, so later changes to the boxed original are not seen by
            // "other".
            ImportBreedingEventIndex other = (ImportBreedingEventIndex)obj;
            // Two events match when they have the same farm, the same animal and the same kind on
            // the same calendar day. DateComparisonType.DateOnly compares the date part only, so 08:00
            // and 17:00 on one day count as one event. Because of this, two events of the same
            // kind for one animal on the same day collapse into a single key. Unlike the other
            // index structs in this folder, this one has no DataMember on its properties, so
            // DataContractSerializer writes none of them.
            return 
                GuidHelper.IsEqual(other.FarmId, this.FarmId)
                && GuidHelper.IsEqual(other.BreederId, this.BreederId)
                && DateHelper.IsEqualTo(other.EventDate, this.EventDate, DateComparisonType.DateOnly)
                && other.Kind == this.Kind;
        }
    }

    /// <summary>
    /// Valeur de Mortalité des porcelets individuelle
    /// </summary>
    [DataContract]
    public class ImportBreedingEventPigletMortalityValue
    {
        /// <summary>
        /// Identifiant de  l'évenement d'élevage 
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de  l'évenement d'élevage 
        /// </summary>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Numero de la mortalité
        /// </summary>
        [DataMember]
        public int Number { get; set; }

        /// <summary>
        /// Date de la mortalité
        /// </summary>
        [DataMember]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Poids de la mortalité
        /// </summary>
        [DataMember]
        public decimal Weight { get; set; }

        /// <summary>
        /// Identifiant de  l'évenement de mortalité des porcelets 
        /// </summary>
        [DataMember]
        public Guid? PigletMortalityId { get; set; }
    }

    /// <summary>
    /// Valeurs des remarques associées à un événement
    /// </summary>
    [DataContract]
    public class ImportBreedingEventRemarkValue
    {
        /// <summary>
        /// Identifiant de l'event d'élevage
        /// </summary>
        [DataMember]
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Identifiant de la remarque.
        /// </summary>
        [DataMember]
        public Guid RemarkId { get; set; }

        /// <summary>
        /// Identifiant de la valeur si type remarque = liste
        /// </summary>
        [DataMember]
        public Guid? RemarkListValueId { get; set; }

        /// <summary>
        /// Valeur booléenne de la remarque
        /// </summary>
        [DataMember]
        private bool? BoolValue { get; set; }

        /// <summary>
        /// Valeur numérique de la remarque
        /// </summary>
        [DataMember]
        private bool? NumericValue { get; set; }

        /// <summary>
        /// Valeur alphanumérique de la remarque
        /// </summary>
        [DataMember]
        private string TextValue { get; set; }

        /// <summary>
        /// Valeur date de la remarque
        /// </summary>
        [DataMember]
        private DateTime? DateValue { get; set; }

        /// <summary>
        /// Valeur heure de la remarque
        /// </summary>
        [DataMember]
        private decimal TimeValue { get; set; }

    }

    #endregion
}
