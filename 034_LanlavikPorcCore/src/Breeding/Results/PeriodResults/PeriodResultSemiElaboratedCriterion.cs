using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
    /// <summary>
    /// Element contenant le critère de résultat de période semi élaboré
    /// </summary>
    [DataContract]
    public class PeriodResultSemiElaboratedCriterion
    {
        /// <summary>
        /// Unité de production dont les résultat sont calculés
        /// </summary>
        [DataMember]
        public Guid? ProductionUnitId
        {
            // Null means the period was not restricted to one unit. This member has no explicit
            // Name, so its wire name is the property name and renaming the property changes the
            // contract.
            get;
            set;
        }

        /// <summary>
        /// Date de début de période
        /// </summary>
        [DataMember]
        public DateTime? StartDate
        {
            // Start of the period the counters cover. With no explicit Name, the wire name follows
            // the property name.
            get;
            set;
        }

        /// <summary>
        /// Date de fin de période
        /// </summary>
        [DataMember]
        public DateTime? EndDate
        {
            // End of the period. Together with StartDate it bounds every count and sum below.
            get;
            set;
        }

        /// <summary>
        /// Classe de lot pour laquelle les résultats sont calculés
        /// </summary>
        /// <remarks>Il n'est possible de grouper que sur les classes de lot portée (pas sur les classes de lot globales lors du chiffrage des résultats par lot)</remarks>
        [DataMember]
        public String Classe
        {
            // Only litter batch classes can be used for grouping here. Renaming this property
            // changes the wire name because no Name is set.
            get;
            set;
        }

        /// <summary>
        /// Nombre d'entrées de femelles
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public Int32? EntryFemaleNumber
        {
            // The short Name values from here on are the wire names clients depend on. Renaming a
            // property is wire-neutral, but changing or reusing a Name breaks existing clients.
            // EmitDefaultValue=false drops only null; a zero count is still sent because the
            // default of Int32? is null.
            get;
            set;
        }

        /// <summary>
        /// Nombre d'entrées de cochettes
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public Int32? EntryGiltNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de jours de présence des femelles
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public Int32? DaysPresentFemaleNumber
        {
            // Female presence days, not a head count. Divide by a period length to get an average
            // herd size, for example 3650 days over 365 days gives 10 females.
            get;
            set;
        }

        /// <summary>
        /// Nombre de jours de présence des truies
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public Int32? DaysPresentSowNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de femelles en présence productive
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public Int32? FemaleProductivePresenceNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre total de jour de présence productive des femelles
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public Int32? DaysFemaleProductivePresenceNumber
        {
            // Pairs with FemaleProductivePresenceNumber. Productive days divided by that count
            // gives the mean productive presence per female.
            get;
            set;
        }

        /// <summary>
        /// Nombre de jours de gestation
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public Int32? DaysPregnancyNumber
        {
            // Gestation days sit alongside DaysFeedingNumber. Both are day totals, so add or
            // compare them only with other day totals, not with head counts.
            get;
            set;
        }

        /// <summary>
        /// Nombre de jours de allaitement
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public Int32? DaysFeedingNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'entrées de mâles
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public Int32? EntryMaleNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de jours de présence des mâles
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public Int32? DaysPresentMaleNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - saillie fécondante
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public Int32? IntervalISS1Number
        {
            // Count half of a count/sum pair. The mean interval is IntervalISS1Sum divided by this
            // value, for example 150 days over 10 sows gives 15 days. Check that this is not null
            // or zero before dividing.
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles Mise bas - Sailli fécondante
        /// </summary>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public Int32? IntervalISS1Sum
        {
            // Sum in days that must stay consistent with IntervalISS1Number. Adding to one without
            // the other skews the mean.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - saillie fécondante inférieur ou égal à 7 jours
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public Int32? ISS1Range1Number
        {
            // The three ISS1 ranges are disjoint: up to 7, then over 7 to 12, then over 12 to 35
            // days. Their stated bounds stop at 35, so the ranges can add up to less than
            // IntervalISS1Number.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - saillie fécondante strictement supérieur à 7 jours et inférieur ou égal à 12 jours
        /// </summary>
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public Int32? ISS1Range2Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - saillie fécondante strictement supérieur à 12 jours et inférieur ou égal à 35 jours
        /// </summary>
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public Int32? ISS1Range3Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - saillie Finale
        /// </summary>
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public Int32? IntervalISSFNumber
        {
            // The mean final interval is IntervalISSFSum divided by this count, for example 240
            // over 12 gives 20 days.
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles Mise bas - Saillie Finale
        /// </summary>
        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public Int32? IntervalISSFSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale inférieur ou égal à 5 jours
        /// </summary>
        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public Int32? ISSFRange1Number
        {
            // The six ISSF ranges are disjoint: 0 to 5, over 5 to 15, over 15 to 25, over 25 to
            // 35, over 35 to 45, and over 45 to 120 days. By their stated bounds, intervals above
            // 120 days fall in none of them.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale strictement supérieur à 5 jours et inférieur ou égal à 15 jours
        /// </summary>
        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public Int32? ISSFRange2Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale strictement supérieur à 15 jours et inférieur ou égal à 25 jours
        /// </summary>
        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public Int32? ISSFRange3Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale strictement supérieur à 25 jours et inférieur ou égal à 35 jours
        /// </summary>
        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public Int32? ISSFRange4Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale strictement supérieur à 35 jours et inférieur ou égal à 45 jours
        /// </summary>
        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public Int32? ISSFRange5Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale strictement supérieur à 45 jours et inférieur ou égal à 120 jours
        /// </summary>
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public Int32? ISSFRange6Number
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - Saillie Finale corrigé
        /// </summary>
        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public Int32? IntervalISSFENumber
        {
            // The corrected interval has its own count/sum pair. Do not mix it with
            // IntervalISSFNumber or IntervalISSFSum when computing a mean.
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles Mise bas - Saillie Finale corrigé
        /// </summary>
        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public Int32? IntervalISSFESum
        {
            get;
            set;
        }

        /// <summary>
        /// <see langword="true"/> pour taux de couverture productif, <see langword="false"/> pour taux de couverture reproductif
        /// </summary>
        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public Boolean? StartProductionStatus
        {
            // Selects which covering rate the covering counters below feed. True means productive
            // and false means reproductive. Null is omitted on the wire, so the receiver cannot
            // tell it apart from the flag never having been set.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies couvertes en unité de production
        /// </summary>
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public Int32? CoveringInUPNumber
        {
            // Two members here carry the same description. BB is a separate wire field and must
            // not be merged with BA.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies couvertes en unité de production
        /// </summary>
        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public Int32? CoveringInUPRealNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de saillies fécondantes sur truies couvertes en unité de production
        /// </summary>
        [DataMember(Name = "BC", EmitDefaultValue = false)]
        public Int32? CoveringInUPRealQualifiedNumber
        {
            // BC and BD each count coverings on UP-covered sows. Each is paired with its own
            // denominator, so keep each ratio's numerator and denominator from the same member
            // pair.
            get;
            set;
        }

        /// <summary>
        /// Nombre de saillies sur truies couvertes en unité de production
        /// </summary>
        [DataMember(Name = "BD", EmitDefaultValue = false)]
        public Int32? CoveringInUPRealFertilizingNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un âge à la première saillie
        /// </summary>
        [DataMember(Name = "BE", EmitDefaultValue = false)]
        public Int32? FirstCoveringAgeNumber
        {
            // Count/sum pair with FirstCoveringAgeSum. The mean age is Sum divided by Number, for
            // example 2400 over 10 gives 240.
            get;
            set;
        }

        /// <summary>
        /// Somme des âges à la première saillie
        /// </summary>
        [DataMember(Name = "BF", EmitDefaultValue = false)]
        public Int32? FirstCoveringAgeSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Entrée - première saillie
        /// </summary>
        [DataMember(Name = "BG", EmitDefaultValue = false)]
        public Int32? IntervalEntryFirstCoveringNumber
        {
            // Mean entry-to-first-covering interval is IntervalEntryFirstCoveringSum divided by
            // this count.
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles Entrée - première saillie
        /// </summary>
        [DataMember(Name = "BH", EmitDefaultValue = false)]
        public Int32? IntervalEntryFirstCoveringSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de saillies décalées
        /// </summary>
        [DataMember(Name = "BI", EmitDefaultValue = false)]
        public Int32? ShiftedCoveringNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de premières Sailli sur la période
        /// </summary>
        [DataMember(Name = "BJ", EmitDefaultValue = false)]
        public Int32? ShiftedFirstCoveringNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de premières saillies fécondantes sur la période
        /// </summary>
        [DataMember(Name = "BK", EmitDefaultValue = false)]
        public Int32? QualifiedShiftedFirstCoveringNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de premières saillies fécondantes sur la période 
        /// </summary>
        [DataMember(Name = "BL", EmitDefaultValue = false)]
        public Int32? FertilizingShiftedFirstCoveringNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de Femelles ayant un intervalle entrée - saillie fécondante
        /// </summary>
        [DataMember(Name = "BM", EmitDefaultValue = false)]
        public Int32? IntervalEntryFertilizingCoveringNumber
        {
            // Mean entry-to-fertilizing-covering interval is IntervalEntryFertilizingCoveringSum
            // divided by this count.
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles entrée - saillie fécondante
        /// </summary>
        [DataMember(Name = "BN", EmitDefaultValue = false)]
        public Int32? IntervalEntryFertilizingCoveringSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de saillies réelles pour taux de mises bas
        /// </summary>
        [DataMember(Name = "BO", EmitDefaultValue = false)]
        public Int32? RealCoveringsNumberForFarrowingRateNumber
        {
            // Denominator of the farrowing rate, whose numerator is
            // FarrowingsNumberForFarrowingRateNumber. For example 45 farrowings over 50 coverings
            // gives 90 %. A zero or null denominator leaves the rate undefined.
            get;
            set;
        }

        /// <summary>
        /// Nombre de mises bas pour taux de mises bas
        /// </summary>
        [DataMember(Name = "BP", EmitDefaultValue = false)]
        public Int32? FarrowingsNumberForFarrowingRateNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant l'âge à la première mise bas
        /// </summary>
        [DataMember(Name = "BQ", EmitDefaultValue = false)]
        public Int32? FirstFarrowingAgeNumber
        {
            // Mean age at first farrowing is FirstFarrowingAgeSum divided by this count.
            get;
            set;
        }

        /// <summary>
        /// Somme de l'âge à la première mise bas
        /// </summary>
        [DataMember(Name = "BR", EmitDefaultValue = false)]
        public Int32? FirstFarrowingAgeSum
        {
            get;
            set;
        }


        /// <summary>
        /// Nombre de truies ayant l'âge à la mise bas
        /// </summary>
        [DataMember(Name = "BS", EmitDefaultValue = false)]
        public Int32? FarrowingAgeNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des âges à la mise bas
        /// </summary>
        [DataMember(Name = "BT", EmitDefaultValue = false)]
        public Int32? FarrowingAgeSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant durée de gestation
        /// </summary>
        [DataMember(Name = "BU", EmitDefaultValue = false)]
        public Int32? PregnancyDurationNumber
        {
            // Mean gestation length is PregnancyDurationSum divided by this count, for example
            // 1150 over 10 gives 115 days.
            get;
            set;
        }

        /// <summary>
        /// Somme des durées de gestation
        /// </summary>
        [DataMember(Name = "BV", EmitDefaultValue = false)]
        public Int32? PregnancyDurationSum
        {
            get;
            set;
        }


        /// <summary>
        /// Nombre de truies ayant une durée de lactation
        /// </summary>
        [DataMember(Name = "BW", EmitDefaultValue = false)]
        public Int32? LactationDurationNumber
        {
            // Mean lactation length is LactationDurationSum divided by this count.
            get;
            set;
        }

        /// <summary>
        /// Somme des durées de lactation
        /// </summary>
        [DataMember(Name = "BX", EmitDefaultValue = false)]
        public Int32? LactationDurationSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Mise bas - saillie
        /// </summary>
        [DataMember(Name = "BY", EmitDefaultValue = false)]
        public Int32? IntervalIMBNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles Mise bas - saillies
        /// </summary>
        [DataMember(Name = "BZ", EmitDefaultValue = false)]
        public Int32? IntervalIMBSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies ayant un intervalle Sevrage - Saillie
        /// </summary>
        [DataMember(Name = "CA", EmitDefaultValue = false)]
        public Int32? WeaningIMBNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles Sevrage - Saillie
        /// </summary>
        [DataMember(Name = "CB", EmitDefaultValue = false)]
        public Int32? WeaningIMBSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de cas d'enregistrement avec rang de portée sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CC", EmitDefaultValue = false)]
        public Int32? AbortionParityNumber
        {
            // The abortion members and their Early counterparts share descriptions but are
            // distinct wire fields (CC to CF against CG to CJ). Keep them apart in any
            // calculation.
            get;
            set;
        }

        /// <summary>
        /// Somme des rangs de portée sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CD", EmitDefaultValue = false)]
        public Int32? AbortionParitySum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies avec portée mort-né sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CE", EmitDefaultValue = false)]
        public Int32? AbortionWithRuntNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des portées mort-né sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CF", EmitDefaultValue = false)]
        public Int32? AbortionRuntNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de cas d'enregistrement avec rang de portée sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CG", EmitDefaultValue = false)]
        public Int32? EarlyAbortionParityNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des rangs de portée sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CH", EmitDefaultValue = false)]
        public Int32? EarlyAbortionParitySum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies avec portée mort-né sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CI", EmitDefaultValue = false)]
        public Int32? EarlyAbortionWithRuntNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des portées mort-né sur interruption de gestation avec type avorté ou réforme
        /// </summary>
        [DataMember(Name = "CJ", EmitDefaultValue = false)]
        public Int32? EarlyAbortionRuntNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de cas d'enregistrement avec rang de portée sur mise bas
        /// </summary>
        [DataMember(Name = "CK", EmitDefaultValue = false)]
        public Int32? FarrowingParityNumber
        {
            // Mean parity at farrowing is FarrowingParitySum divided by this count, for example 30
            // over 12 gives 2.5.
            get;
            set;
        }

        /// <summary>
        /// Somme des rangs de portée sur mise bas
        /// </summary>
        [DataMember(Name = "CL", EmitDefaultValue = false)]
        public Int32? FarrowingParitySum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de vivants total des mises  bas (portées momifiées incluses)
        /// </summary>
        [DataMember(Name = "CM", EmitDefaultValue = false)]
        public Int32? LiveBornNumber
        {
            // Includes mummified litters. When deriving a per-litter average, use a litter count
            // from the same scope.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies avec portée avec vivants
        /// </summary>
        [DataMember(Name = "CN", EmitDefaultValue = false)]
        public Int32? FarrowingWithMaleLiveBornNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Vivants mâle total des mises bas (portées momifiées incluses)
        /// </summary>
        [DataMember(Name = "CO", EmitDefaultValue = false)]
        public Int32? MaleLiveBornNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Vivants femelle total des mises bas (portées momifiées incluses)
        /// </summary>
        [DataMember(Name = "CP", EmitDefaultValue = false)]
        public Int32? FemaleLiveBornNumber
        {
            get;
            set;
        }


        /// <summary>
        /// Nombre de mort-nés total des mises bas (portées momifiées incluses)
        /// </summary>
        [DataMember(Name = "CQ", EmitDefaultValue = false)]
        public Int32? StillBornNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies avec portée avec mort-nés
        /// </summary>
        [DataMember(Name = "CR", EmitDefaultValue = false)]
        public Int32? FarrowingWithMummifiedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de vivants des portées avec mort-nés et sans momifiés
        /// </summary>
        [DataMember(Name = "CS", EmitDefaultValue = false)]
        public Int32? LiveBornWithMummifiedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de mort-nés des portées avec mort-nés et sans momifiés
        /// </summary>
        [DataMember(Name = "CT", EmitDefaultValue = false)]
        public Int32? StillBornWithMummifiedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de momifiés des portées avec mort-nés et sans momifiés
        /// </summary>
        [DataMember(Name = "CU", EmitDefaultValue = false)]
        public Int32? MummifiedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de portées vivants avec poids
        /// </summary>
        [DataMember(Name = "CV", EmitDefaultValue = false)]
        public Int32? LiveBornWithWeightNumber
        {
            // Mean liveborn weight is LiveBornWeightSum divided by this count of weighed litters,
            // not by LiveBornNumber.
            get;
            set;
        }

        /// <summary>
        /// Somme des poids vivants
        /// </summary>
        [DataMember(Name = "CW", EmitDefaultValue = false)]
        public Decimal? LiveBornWeightSum
        {
            // Decimal sum, so the average keeps its fractional weight. Its divisor is
            // LiveBornWithWeightNumber.
            get;
            set;
        }

        /// <summary>
        /// Truies en sevrage avec rang de portée
        /// </summary>
        [DataMember(Name = "CX", EmitDefaultValue = false)]
        public Int32? WeaningParityNumber
        {
            // Sows at weaning with a known parity. Use this, not WeaningAllParitysNumber, as the
            // divisor of WeaningParitySum.
            get;
            set;
        }

        /// <summary>
        /// Truies en sevrage
        /// </summary>
        [DataMember(Name = "CY", EmitDefaultValue = false)]
        public Int32? WeaningAllParitysNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des rangs de portée sur sevrage
        /// </summary>
        [DataMember(Name = "CZ", EmitDefaultValue = false)]
        public Int32? WeaningParitySum
        {
            get;
            set;
        }

        /// <summary>
        /// Truies sur premier sevrage avec rang de portée
        /// </summary>
        [DataMember(Name = "DA", EmitDefaultValue = false)]
        public Int32? WeaningFirstParityNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des vivants des portées en sevrage
        /// </summary>
        [DataMember(Name = "DB", EmitDefaultValue = false)]
        public Int32? WeaningLiveBornNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des mort-nés des portées en sevrage
        /// </summary>
        [DataMember(Name = "DC", EmitDefaultValue = false)]
        public Int32? WeaningStillBornNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'adoptés à l'entrée de truies en sevrage
        /// </summary>
        [DataMember(Name = "DD", EmitDefaultValue = false)]
        public Int32? WeaningAdoptedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'éliminés en entrée de truies en sevrage
        /// </summary>
        [DataMember(Name = "DE", EmitDefaultValue = false)]
        public Int32? WeaningRemovedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'élevés des truies en sevrageTruies en sevrage
        /// </summary>
        [DataMember(Name = "DF", EmitDefaultValue = false)]
        public Int32? WeaningWeanedByNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre avec poids d'élevés des truies en sevrage
        /// </summary>
        [DataMember(Name = "DG", EmitDefaultValue = false)]
        public Int32? WeaningWeanedByWithWeightNumber
        {
            // Divisor of WeaningWeanedByWeightSum. Only weaned litters with a recorded weight are
            // counted here.
            get;
            set;
        }

        /// <summary>
        /// Somme des poids d'élevés des truies en sevrage
        /// </summary>
        [DataMember(Name = "DH", EmitDefaultValue = false)]
        public Decimal? WeaningWeanedByWeightSum
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des durées de sevrage avec élevés renseignés
        /// </summary>
        [DataMember(Name = "DI", EmitDefaultValue = false)]
        public Int32? WeaningWeanedByAgeSum
        {
            // Weaning durations summed over weanings with weaned pigs recorded. Divide by the
            // matching weaned count of the same group.
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies en sevrage réservé à l'adoption avec rang de portée
        /// </summary>
        [DataMember(Name = "DJ", EmitDefaultValue = false)]
        public Int32? AdoptiveWeaningParityNumber
        {
            // The adoptive weaning members repeat the general weaning layout under their own wire
            // names. Each sum pairs with its own count in this group.
            get;
            set;
        }

        /// <summary>
        /// Nombre d'adoptés à l'entrée de truies en sevrage
        /// </summary>
        [DataMember(Name = "DK", EmitDefaultValue = false)]
        public Int32? AdoptiveWeaningAdoptedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'éliminés en entrée de truies en sevrage
        /// </summary>
        [DataMember(Name = "DL", EmitDefaultValue = false)]
        public Int32? AdoptiveWeaningRemovedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'élevés des truies en sevrage réservé à l'adoption
        /// </summary>
        [DataMember(Name = "DM", EmitDefaultValue = false)]
        public Int32? AdoptiveWeaningWeanedByNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre avec poids d'élevés des truies en sevrage réservé à l'adoption
        /// </summary>
        [DataMember(Name = "DN", EmitDefaultValue = false)]
        public Int32? AdoptiveWeaningWeanedByWithWeightNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des poids d'élevés des truies en sevrage réservé à l'adoption
        /// </summary>
        [DataMember(Name = "DO", EmitDefaultValue = false)]
        public Decimal? AdoptiveWeaningWeanedByWeightSum
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des durées de sevrage avec élevés renseignés pour adoption
        /// </summary>
        [DataMember(Name = "DP", EmitDefaultValue = false)]
        public Int32? AdoptiveWeaningWeanedByAgeSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies en sevrage artificiel avec rang de portée
        /// </summary>
        [DataMember(Name = "DQ", EmitDefaultValue = false)]
        public Int32? ArtificialWeaningParityNumber
        {
            // The artificial weaning members repeat the same layout again. Pair each sum with its
            // count within this group only.
            get;
            set;
        }

        /// <summary>
        /// Nombre d'adoptés à l'entrée de truies en sevrage artificiel
        /// </summary>
        [DataMember(Name = "DR", EmitDefaultValue = false)]
        public Int32? ArtificialWeaningAdoptedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'éliminés en entrée de truies en sevrage artificiel
        /// </summary>
        [DataMember(Name = "DS", EmitDefaultValue = false)]
        public Int32? ArtificialWeaningRemovedNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre d'élevés des truies en sevrage artificiel
        /// </summary>
        [DataMember(Name = "DT", EmitDefaultValue = false)]
        public Int32? ArtificialWeaningWeanedByNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre avec poids d'élevés des truies en sevrage artificiel
        /// </summary>
        [DataMember(Name = "DU", EmitDefaultValue = false)]
        public Int32? ArtificialWeaningWeanedByWithWeightNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des poids d'élevés des truies en sevrage artificiel
        /// </summary>
        [DataMember(Name = "DV", EmitDefaultValue = false)]
        public Decimal? ArtificialWeaningWeanedByWeightSum
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des durées de sevrage avec élevés renseignés pour adoption
        /// </summary>
        [DataMember(Name = "DW", EmitDefaultValue = false)]
        public Int32? ArtificialWeaningWeanedByAgeSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties cochettes
        /// </summary>
        [DataMember(Name = "DX", EmitDefaultValue = false)]
        public Int32? OutputGiltNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des âges en jours à la sortie pour les cochettes
        /// </summary>
        [DataMember(Name = "DY", EmitDefaultValue = false)]
        public Int32? OutputGiltAgeSum
        {
            // Mean gilt age at exit in days is OutputGiltAgeSum divided by OutputGiltNumber.
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties cochettes pour mortalité
        /// </summary>
        [DataMember(Name = "DZ", EmitDefaultValue = false)]
        public Int32? OutputGiltDeadNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties truies
        /// </summary>
        [DataMember(Name = "EA", EmitDefaultValue = false)]
        public Int32? OutputSowNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des âges en jours à la sortie pour les truies
        /// </summary>
        [DataMember(Name = "EB", EmitDefaultValue = false)]
        public Int32? OutputSowAgeSum
        {
            // Mean sow age at exit in days is OutputSowAgeSum divided by OutputSowNumber.
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties truies pour mortalité
        /// </summary>
        [DataMember(Name = "EC", EmitDefaultValue = false)]
        public Int32? OutputSowDeadNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Somme des rangs de portée à la sortie
        /// </summary>
        [DataMember(Name = "ED", EmitDefaultValue = false)]
        public Int32? OutputFemaleParitySum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de truies avec rang de portée au entrées truies pour réforme
        /// </summary>
        [DataMember(Name = "EF", EmitDefaultValue = false)]
        public Int32? OutputSowCompleteParityNumber
        {
            // Divisor of OutputSowCompleteParitySum. The wire name after ED is EF.
            get;
            set;
        }

        /// <summary>
        /// Somme des rangs de portée à la sortie des truies pour réforme
        /// </summary>
        [DataMember(Name = "EG", EmitDefaultValue = false)]
        public Int32? OutputSowCompleteParitySum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties Femelles sur interruption
        /// </summary>
        [DataMember(Name = "EH", EmitDefaultValue = false)]
        public Int32? OutputAbortionNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties femelles à l'entrée UP pour réforme
        /// </summary>
        [DataMember(Name = "EI", EmitDefaultValue = false)]
        public Int32? OutputFemaleOnEntryNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties femelles après la première saillie pour réforme
        /// </summary>
        [DataMember(Name = "EJ", EmitDefaultValue = false)]
        public Int32? OutputFemaleOnCoveringNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties femelles à l'interruption de gestation pour réforme
        /// </summary>
        [DataMember(Name = "EK", EmitDefaultValue = false)]
        public Int32? OutputFemaleOnAbortionNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties femelles au sevrage pour réforme
        /// </summary>
        [DataMember(Name = "EL", EmitDefaultValue = false)]
        public Int32? OutputFemaleOnWeaningNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties femelles pour réforme dont on connait la dernière date de sevrage
        /// </summary>
        [DataMember(Name = "EM", EmitDefaultValue = false)]
        public Int32? IntervalOutputLastWeaningNumber
        {
            // Mean interval from last weaning to exit is IntervalOutputLastWeaningSum divided by
            // this count. Only exits with a known last weaning date are counted.
            get;
            set;
        }

        /// <summary>
        /// Somme des intervalles  de sortie pour réforme - Dernier sevrage
        /// </summary>
        [DataMember(Name = "EN", EmitDefaultValue = false)]
        public Int32? IntervalOutputLastWeaningSum
        {
            get;
            set;
        }

        /// <summary>
        /// Nombre de sorties Mâles
        /// </summary>
        [DataMember(Name = "EO", EmitDefaultValue = false)]
        public Int32? OutputMaleNumber
        {
            get;
            set;
        }
    }
}
