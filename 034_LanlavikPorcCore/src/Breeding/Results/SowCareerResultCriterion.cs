namespace Lanlavik.Porc.Core.Breeding.Results
{
	using System;
	using System.Runtime.Serialization;

	/// <summary>
	/// Critère de résultat de la carrière de la truie, stocké dans la série temporelle
	/// </summary>
	[DataContract(Name = "SCRC")]
	public class SowCareerResultCriterion
	{
		#region Propriétés Brutes Stockées

		/// <summary>
		/// ID Structure
		/// </summary>
		[DataMember(Name = "A", EmitDefaultValue = false)]
		public Guid ProductionUnitId { get; set; }

		/// <summary>
		/// ID Bête
		/// </summary>
		[DataMember(Name = "B", EmitDefaultValue = false)]
		public Guid BreederId { get; set; }

		/// <summary>
		/// No additif ou Materiel animal
		/// </summary>
		[DataMember(Name = "C", EmitDefaultValue = false)]
		public string AdditionalNo { get; set; }

		/// <summary>
		/// Parite
		/// </summary>
		[DataMember(Name = "D", EmitDefaultValue = false)]
		public int Parity { get; set; }

		/// <summary>
		/// Nombre de saillies
		/// </summary>
		[DataMember(Name = "AA", EmitDefaultValue = false)]
		public decimal? CoveringNumber { get; set; }

		/// <summary>
		/// Nombre de saillies par parité
		/// </summary>
		[DataMember(Name = "AB", EmitDefaultValue = false)]
		public decimal? CoveringNumberByParity { get; set; }

		/// <summary>
		/// Taux de fertilité en %
		/// </summary>
		[DataMember(Name = "AC", EmitDefaultValue = false)]
		public decimal? FertilityRate { get; set; }

		/// <summary>
		/// Intervalle moyen (en jours) entre le sevrage et la 1ère saillie
		/// </summary>
		[DataMember(Name = "AD", EmitDefaultValue = false)]
		public decimal? AverageIntervalWeaningFirstCovering { get; set; }

		/// <summary>
		/// Intervalle (en jours) entre le sevrage et la 1ère saillie
		/// </summary>
		[DataMember(Name = "AE", EmitDefaultValue = false)]
		public decimal? IntervalWeaningFirstCovering { get; set; }

		/// <summary>
		/// Intervalle moyen (en jours) entre le sevrage et la saillie terminale
		/// </summary>
		[DataMember(Name = "AF", EmitDefaultValue = false)]
		public decimal? AverageIntervalWeaningFertilizingCovering { get; set; }

		/// <summary>
		/// Intervalle (en jours) entre le sevrage et la saillie terminale
		/// </summary>
		[DataMember(Name = "AG", EmitDefaultValue = false)]
		public decimal? IntervalWeaningFertilizingCovering { get; set; }

		/// <summary>
		/// Intervalle (en jours) entre l'entree en production et la première saillie de la première parité
		/// </summary>
		[DataMember(Name = "AH", EmitDefaultValue = false)]
		public decimal? IntervalEntryFirstCoveringFirstParity { get; set; }

		/// <summary>
		/// Intervalle (en jours) entre l'entree en production et la saillie terminale de l'année de la première parité
		/// </summary>
		[DataMember(Name = "AI", EmitDefaultValue = false)]
		public decimal? IntervalEntryFertilizingCoveringFirstParity { get; set; }

		/// <summary>
		/// Age moyen en jours de la première saillie (pour la parité 1)
		/// </summary>
		[DataMember(Name = "AJ", EmitDefaultValue = false)]
		public decimal? FirstCoveringFirstParityAge { get; set; }

		/// <summary>
		/// Nombre d'avortements tardifs par truie
		/// </summary>
		[DataMember(Name = "AK", EmitDefaultValue = false)]
		public decimal? LateAbortionParityNumber { get; set; }

		/// <summary>
		/// Nombre de mises bas par truie
		/// </summary>
		[DataMember(Name = "AL", EmitDefaultValue = false)]
		public decimal? FarrowingParityNumber { get; set; }

		/// <summary>
		/// Taux de mise bas en %
		/// </summary>
		[DataMember(Name = "AM", EmitDefaultValue = false)]
		public decimal? FarrowingRate { get; set; }

		/// <summary>
		/// Age en jours de la truie lors de la première mise bas
		/// </summary>
		[DataMember(Name = "AN", EmitDefaultValue = false)]
		public decimal? FarrowingFirstParityAge { get; set; }

		/// <summary>
		/// Âge à la mise bas par parité en jours
		/// </summary>
		[DataMember(Name = "AO", EmitDefaultValue = false)]
		public decimal? FarrowingParityAge { get; set; }

		/// <summary>
		/// Duree moyenne de la gestation
		/// </summary>
		[DataMember(Name = "AP", EmitDefaultValue = false)]
		public decimal? AveragePregnancyDuration { get; set; }

		/// <summary>
		/// Duree de la gestation par parite
		/// </summary>
		[DataMember(Name = "AQ", EmitDefaultValue = false)]
		public decimal? PregnancyDuration { get; set; }

		/// <summary>
		/// Durée moyenne de lactation
		/// </summary>
		[DataMember(Name = "AR", EmitDefaultValue = false)]
		public decimal? AverageLactationDuration { get; set; }

		/// <summary>
		/// Durée de lactation par parité
		/// </summary>
		[DataMember(Name = "AS", EmitDefaultValue = false)]
		public decimal? LactationDuration { get; set; }

		/// <summary>
		/// Intervalle moyen entre mises bas
		/// </summary>
		[DataMember(Name = "AT", EmitDefaultValue = false)]
		public decimal? AverageIntervalBetweenFarrowings { get; set; }

		/// <summary>
		/// Intervalle entre mises bas par parité
		/// </summary>
		[DataMember(Name = "AU", EmitDefaultValue = false)]
		public decimal? IntervalBetweenFarrowings { get; set; }

		/// <summary>
		/// Nombre de nés vivants
		/// </summary>
		[DataMember(Name = "AV", EmitDefaultValue = false)]
		public decimal? LivebornNumber { get; set; }

		/// <summary>
		/// Nés vivants par parité
		/// </summary>
		[DataMember(Name = "AW", EmitDefaultValue = false)]
		public decimal? LivebornByParity { get; set; }

		/// <summary>
		/// % de nés vivants pesés (colostrum)
		/// </summary>
		[DataMember(Name = "AX", EmitDefaultValue = false)]
		public decimal? PercentageOfLiveBornWithWeight { get; set; }

		/// <summary>
		/// Poids moyen à la naissance (en kg)
		/// </summary>
		[DataMember(Name = "AY", EmitDefaultValue = false)]
		public decimal? LiveBornWeightAverageValue { get; set; }

		/// <summary>
		/// Taux de relevé du sexe
		/// </summary>
		[DataMember(Name = "AZ", EmitDefaultValue = false)]
		public decimal? RecordingRateLiveBornSex { get; set; }

		/// <summary>
		/// Nés vivants mâles pour 100 femelles
		/// </summary>
		[DataMember(Name = "BA", EmitDefaultValue = false)]
		public decimal? MaleLiveBornNumber { get; set; }

		/// <summary>
		/// Nés vivants mâles par parité
		/// </summary>
		[DataMember(Name = "BB", EmitDefaultValue = false)]
		public decimal? MaleLiveBornByParity { get; set; }

		/// <summary>
		/// Nés vivants femelles pour 100 femelles
		/// </summary>
		[DataMember(Name = "BC", EmitDefaultValue = false)]
		public decimal? FemaleLiveBornNumber { get; set; }

		/// <summary>
		/// Nés vivants femelles par parité
		/// </summary>
		[DataMember(Name = "BD", EmitDefaultValue = false)]
		public decimal? FemaleLiveBornByParity { get; set; }

		/// <summary>
		/// Taux de relevé des gardés
		/// </summary>
		[DataMember(Name = "BE", EmitDefaultValue = false)]
		public decimal? RecordingRateKept { get; set; }

		/// <summary>
		/// Gardés
		/// </summary>
		[DataMember(Name = "BF", EmitDefaultValue = false)]
		public decimal? KeptNumber { get; set; }

		/// <summary>
		/// Gardés par parité
		/// </summary>
		[DataMember(Name = "BG", EmitDefaultValue = false)]
		public decimal? KeptByParity { get; set; }

		/// <summary>
		/// Mort-nés
		/// </summary>
		[DataMember(Name = "BH", EmitDefaultValue = false)]
		public decimal? StillBornNumber { get; set; }

		/// <summary>
		/// Mort-nés par parité
		/// </summary>
		[DataMember(Name = "BI", EmitDefaultValue = false)]
		public decimal? StillBornByParity { get; set; }

		/// <summary>
		/// Taux de relevé des momifié
		/// </summary>
		[DataMember(Name = "BJ", EmitDefaultValue = false)]
		public decimal? RecordingRateMummified { get; set; }

		/// <summary>
		/// Momifiés
		/// </summary>
		[DataMember(Name = "BK", EmitDefaultValue = false)]
		public decimal? MummifiedNumber { get; set; }

		/// <summary>
		/// Momifiés par parité
		/// </summary>
		[DataMember(Name = "BL", EmitDefaultValue = false)]
		public decimal? MummifiedByParity { get; set; }

		/// <summary>
		/// Nés totaux
		/// </summary>
		[DataMember(Name = "BM", EmitDefaultValue = false)]
		public decimal? TotalBornNumber { get; set; }

		/// <summary>
		/// Nés totaux par parité
		/// </summary>
		[DataMember(Name = "BN", EmitDefaultValue = false)]
		public decimal? TotalBornByParity { get; set; }

		/// <summary>
		/// % de mort-nés sur nés totaux
		/// </summary>
		[DataMember(Name = "BO", EmitDefaultValue = false)]
		public decimal? PercentageOfStillBornOnTotalBorn { get; set; }

		/// <summary>
		/// Dernière parité sevrée
		/// </summary>
		[DataMember(Name = "CZ", EmitDefaultValue = false)]
		public int? LastWeanedLitterParity { get; set; }

		/// <summary>
		/// Nombre de portées sevrées
		/// </summary>
		[DataMember(Name = "BP", EmitDefaultValue = false)]
		public decimal? WeaningParityNumber { get; set; }

		/// <summary>
		/// Adoptés & Retirés (sevrage)
		/// </summary>
		[DataMember(Name = "BQ", EmitDefaultValue = false)]
		public decimal? WeaningAdoptedRemovedBalance { get; set; }

		/// <summary>
		/// Adoptions & Retirés (sevrage adoptif)
		/// </summary>
		[DataMember(Name = "BR", EmitDefaultValue = false)]
		public decimal? AdoptiveWeaningAdoptedRemovedBalance { get; set; }

		/// <summary>
		/// Adoptés & Retirés toutes origines confondues
		/// </summary>
		[DataMember(Name = "BS", EmitDefaultValue = false)]
		public decimal? AdoptedRemovedTotalBalance { get; set; }

		/// <summary>
		/// Morts en sevrage standard
		/// </summary>
		[DataMember(Name = "CU", EmitDefaultValue = false)]
		public decimal? WeaningDeadNumber { get; set; }

		/// <summary>
		/// Morts en sevrage adoptif
		/// </summary>
		[DataMember(Name = "CV", EmitDefaultValue = false)]
		public decimal? AdoptiveWeaningDeadNumber { get; set; }

		/// <summary>
		/// Morts total
		/// </summary>
		[DataMember(Name = "CW", EmitDefaultValue = false)]
		public decimal? DeadTotalNumber { get; set; }

		/// <summary>
		/// Morts total par parité (v4.18)
		/// </summary>
		[DataMember(Name = "CX", EmitDefaultValue = false)]
		public decimal? DeadByParity { get; set; }

		/// <summary>
		/// Sevrés en sevrage standard
		/// </summary>
		[DataMember(Name = "BT", EmitDefaultValue = false)]
		public decimal? WeaningWeanedByNumber { get; set; }

		/// <summary>
		/// Sevrés en sevrage adoptif
		/// </summary>
		[DataMember(Name = "BU", EmitDefaultValue = false)]
		public decimal? AdoptiveWeaningWeanedByNumber { get; set; }

		/// <summary>
		/// Sevrés total tous origines confondues
		/// </summary>
		[DataMember(Name = "BV", EmitDefaultValue = false)]
		public decimal? WeanedByTotalNumber { get; set; }

		/// <summary>
		/// Sevrés par parité tous origines confondues
		/// </summary>
		[DataMember(Name = "BW", EmitDefaultValue = false)]
		public decimal? WeanedByByParity { get; set; }

		/// <summary>
		/// Âge moyen en jours des sevrés tous origines confondues
		/// </summary>
		[DataMember(Name = "BX", EmitDefaultValue = false)]
		public decimal? WeanedByAgeAverageValue { get; set; }

		/// <summary>
		/// Poids moyen en kgs des sevrés tous origines confondues
		/// </summary>
		[DataMember(Name = "BY", EmitDefaultValue = false)]
		public decimal? WeanedByWeightAverageValue { get; set; }

		/// <summary>
		/// Taux total de mortalité périnatale (%)
		/// </summary>
		[DataMember(Name = "BZ", EmitDefaultValue = false)]
		public decimal? EarlyLossRateOnLiveBorn { get; set; }

		/// <summary>
		/// Taux de mortalité sur NV (%)
		/// </summary>
		[DataMember(Name = "CA", EmitDefaultValue = false)]
		public decimal? LossRateOnLiveBorn { get; set; }

		/// <summary>
		/// Taux de mortalité sur Nt (%)
		/// </summary>
		[DataMember(Name = "CB", EmitDefaultValue = false)]
		public decimal? LossRateOnTotalBorn { get; set; }

		/// <summary>
		/// Parités/an (v4.18)
		/// </summary>
		[DataMember(Name = "CC", EmitDefaultValue = false)]
		public decimal? ParitysByYear { get; set; }

		/// <summary>
		/// Nés vivants/truie/an (v4.18)
		/// </summary>
		[DataMember(Name = "CD", EmitDefaultValue = false)]
		public decimal? LiveBornByYear { get; set; }

		/// <summary>
		/// Nés totaux/truie/an (v4.18)
		/// </summary>
		[DataMember(Name = "CE", EmitDefaultValue = false)]
		public decimal? TotalBornByYear { get; set; }

		/// <summary>
		/// Sevrés/truie/an (v4.18)
		/// </summary>
		[DataMember(Name = "CF", EmitDefaultValue = false)]
		public decimal? WeanedByByYear { get; set; }

		/// <summary>
		/// âge moyen de sortie en jours des femelles sorties
		/// </summary>
		[DataMember(Name = "CG", EmitDefaultValue = false)]
		public decimal? OutputAge { get; set; }

		/// <summary>
		/// Parité moyenne de sortie des femelles sorties
		/// </summary>
		[DataMember(Name = "CH", EmitDefaultValue = false)]
		public decimal? OutputParity { get; set; }

		/// <summary>
		/// Intervalle moyen entre le dernier sevrage et la date de sortie
		/// </summary>
		[DataMember(Name = "CI", EmitDefaultValue = false)]
		public decimal? IntervalLastWeaningOutput { get; set; }

		//Temps improductifs

		/// <summary>
		/// Improductivités avant la première saillie
		/// </summary>
		[DataMember(Name = "CJ", EmitDefaultValue = false)]
		public decimal? PeriodBeforeFirstCoveringDays { get; set; }

		/// <summary>
		/// Improductivités entre sevrage et saillie fécondante (cf AutoContent)
		/// </summary>
		[DataMember(Name = "CK", EmitDefaultValue = false)]
		public decimal? PeriodBeforeFertilizingCoveringDays { get; set; }

		/// <summary>
		/// Improductivités liées aux avortements en gestation par truIe (remplaçant "HorsTemps / TempsImproductif Gestation / Mis bas non avortée")
		/// </summary>
		[DataMember(Name = "CL", EmitDefaultValue = false)]
		public decimal? PeriodAbortionPregnancyDays { get; set; }

		/// <summary>
		/// Improductivités pendant la gestation par parité (cf AutoContent)
		/// </summary>
		[DataMember(Name = "CM", EmitDefaultValue = false)]
		public decimal? PeriodPregnancyDays { get; set; }

		/// <summary>
		/// Improductif Hors Temps Lactation par truie (cf ResultLactationPeriod)
		/// </summary>
		[DataMember(Name = "CN", EmitDefaultValue = false)]
		public decimal? PeriodLactationDays { get; set; }

		/// <summary>
		/// Autre Improductivités (attente saillies fécondantes) (v4.18) (cf AutoContent)
		/// </summary>
		[DataMember(Name = "CO", EmitDefaultValue = false)]
		public decimal? PeriodWaitingCoveringDays { get; set; }

		/// <summary>
		/// Improductivités en fin de vie par truie (cf AutoContent)
		/// </summary>
		[DataMember(Name = "CP", EmitDefaultValue = false)]
		public decimal? PeriodBeforeOutPutDays { get; set; }

		/// <summary>
		/// Total productif (jours) (cf AutoContent)
		/// </summary>
		[DataMember(Name = "CQ", EmitDefaultValue = false)]
		public decimal? PeriodProductionDays { get; set; }

		/// <summary>
		/// Durée totale de vie productive (jours)
		/// </summary>
		[DataMember(Name = "CR", EmitDefaultValue = false)]
		public decimal? ProductiveDaysNumber { get; set; }

		/// <summary>
		/// Durée totale en improductivités (jours)
		/// </summary>
		[DataMember(Name = "CS", EmitDefaultValue = false)]
		public decimal? UnproductiveDaysNumber { get; set; }

		/// <summary>
		/// Improductivité moyenne par parité (v4.18)
		/// </summary>
		[DataMember(Name = "CT", EmitDefaultValue = false)]
		public decimal? UnproductiveDaysByParity { get; set; }

		/// <summary>
		/// Age de la bete aux journees techniques (v4.18)
		/// </summary>
		[DataMember(Name = "CY", EmitDefaultValue = false)]
		public decimal? BreederAge { get; set; }

		#endregion Propriétés Brutes Stockées

	}

	/// <summary>
	/// Définit une structure de clé pour le dictionnaire du résultat
	/// </summary>
	public struct SowCareerResultCriterionKey
	{
		/// <summary>
		/// ID bête
		/// </summary>
		public Guid BreederId { get; set; }

		/// <summary>
		/// Parité
		/// </summary>
		public int Parity { get; set; }

		/// <summary>
		/// Implémente GetHashCode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Combines both key fields so a dictionary keyed on animal and parity buckets each
			// pair separately. An int's hash is its own value, so XOR with Parity flips only the
			// low bits of the Guid hash. For one animal, parities 1, 2 and 3 therefore give three
			// different hashes. Parity 0 leaves the Guid hash unchanged. Different pairs can still
			// collide, which only slows lookups. Any change to how Equals compares BreederId or
			// Parity must keep equal keys producing equal hashes here, or dictionary lookups will
			// miss entries that compare equal.
			return this.BreederId.GetHashCode() ^ this.Parity.GetHashCode();
		}

		/// <summary>
		/// Implémente Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Equals(object) receives the key boxed. Anything that is not a
			// SowCareerResultCriterionKey, including other struct types and null, is never equal
			// to this key, so the method returns false rather than throwing on the cast below.
			if (obj == null || !(obj is SowCareerResultCriterionKey))
			{
				// Returning false here keeps the cast on the next step from being reached with an
				// incompatible object.
				return false;
			}

			// Unboxing gives a local copy of the other key. Reading its fields cannot change the
			// caller's value.
			var other = (SowCareerResultCriterionKey)obj;

			// Two keys are equal only when both the animal and the parity match. Parity is
			// compared exactly, so parity 1 and parity 2 of the same animal are distinct entries.
			// The animal comparison goes through GuidHelper.IsEqual, and the hash above must stay
			// consistent with whatever that comparison accepts.
			return GuidHelper.IsEqual(other.BreederId, this.BreederId)
				&& other.Parity == this.Parity;
		}

		/// <summary>
		/// ==
		/// </summary>
		/// <param name="key1"></param>
		/// <param name="key2"></param>
		/// <returns></returns>
		public static bool operator ==(SowCareerResultCriterionKey key1, SowCareerResultCriterionKey key2)
		{
			// Both keys are passed by value, and the comparison is routed through Equals(object),
			// so each call boxes key2. This keeps == consistent with dictionary equality at the
			// cost of an allocation per comparison.
			return key1.Equals(key2);
		}

		/// <summary>
		/// !=
		/// </summary>
		/// <param name="key1"></param>
		/// <param name="key2"></param>
		/// <returns></returns>
		public static bool operator !=(SowCareerResultCriterionKey key1, SowCareerResultCriterionKey key2)
		{
			// Defined as the negation of Equals, so != always returns the opposite of == for the
			// same pair of keys.
			return !key1.Equals(key2);
		}
	}
}
