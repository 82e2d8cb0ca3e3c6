#pragma warning disable IDE0130 // Namespace does not match folder structure

using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.PigletMortalityValues
{
	/// <summary>
	/// Classe statique contenant les règles de validation des entités PigletMortalityValue (valeurs de mortalité des porcelets).
	/// </summary>
	public static class PigletMortalityValueRule
	{
		/// <summary>
		/// Contrôle de l'ensemble des valeurs de mortalité des porcelets à la mise bas.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="farrowingDate">Date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="partialWeaningDate">Date de sevrage partiel.</param>
		/// <param name="partialWeanedNumber">Nombre de porcelets sevrés lors du sevrage partiel.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValuesAtFarrowing(List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode, DateTime farrowingDate,
			int liveBornNumber, int adoptedNumber, int removedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException(nameof(preferenceLimit));
			}

			BusinessResult valuesResult = new BusinessResult();
			// Input-only checks (mandatory fields, weight) are off here. The remaining-piglet and
			// total checks still cover the whole set.
			valuesResult.Merge(CheckPigletMortalityValues(pigletMortalityValues, preferenceLimit, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate, partialWeanedNumber, checkFromPigletMortalityInput: false));
			// Date checks run for every value whatever the earlier result, so every misdated entry
			// is reported at once.
			foreach (PigletMortalityValue item in pigletMortalityValues)
			{
				// A null WeaningPigletsAgeMax adds zero days, so only the farrowing date itself is
				// accepted.
				valuesResult.Merge(CheckPigletMortalityDateAtFarrowing(item, farrowingDate, preferenceLimit.WeaningPigletsAgeMax));
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle de la valeur de la mortalité des porcelets en cours de saisie à la mise bas.
		/// </summary>
		/// <param name="currentPigletMortalityId">Identifiant de la valeur de la mortalité des porcelets en cours de saisie.</param>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="farrowingDate">Date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="partialWeaningDate">Date de sevrage partiel.</param>
		/// <param name="partialWeanedNumber">Nombre de porcelets sevrés lors du sevrage partiel.</param>
		/// <param name="checkFromPigletMortalityInput">True s'il faut effectuer les contrôles liés à la saisie d'une valeur de mortalité des porcelets.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValueAtFarrowing(Guid currentPigletMortalityId, List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode,
			DateTime farrowingDate, int liveBornNumber, int adoptedNumber, int removedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber, bool checkFromPigletMortalityInput = true)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException(nameof(preferenceLimit));
			}

			BusinessResult valuesResult = new BusinessResult();

			// Find gives the first value with this Id, or null. If the Id is not in the list, only
			// the collective checks below run.
			PigletMortalityValue pigletMortality = pigletMortalityValues.Find(item => item.Id.IsEqual(currentPigletMortalityId));
			if (pigletMortality != null)
			{
				valuesResult.Merge(CheckPigletMortalityValue(pigletMortality, preferenceLimit, checkFromPigletMortalityInput));
				valuesResult.Merge(CheckPigletMortalityDateAtFarrowing(pigletMortality, farrowingDate, preferenceLimit.WeaningPigletsAgeMax));
			}

			// The litter count is checked only when the value itself is valid, so one bad entry
			// does not also produce count errors.
			if (valuesResult.IsSuccess)
			{
				// The count stops at the current value, so values dated after it cannot block
				// saving this one.
				valuesResult.Merge(CheckPigletMortalitiesRemainingNumbers(pigletMortalityValues, currentPigletMortalityId, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate, partialWeanedNumber));
			}

			// The total limit sums every value in the list, not just the current one, and runs
			// only after the count check passes.
			if (valuesResult.IsSuccess)
			{
				valuesResult.Merge(CheckPigletMortalityTotalLimitMax(pigletMortalityValues, preferenceLimit.TotalBornAndMummifiedNumberMax));
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle de l'ensemble des valeurs de mortalité des porcelets au sevrage.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="farrowingDate">Date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="partialWeaningDate">Date de sevrage partiel.</param>
		/// <param name="partialWeanedNumber">Nombre de porcelets sevrés lors du sevrage partiel.</param>
		/// <param name="weaningDate">Date de sevrage.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValuesAtWeaning(List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode, DateTime farrowingDate,
			int liveBornNumber, int adoptedNumber, int removedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber, DateTime? weaningDate)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}

			BusinessResult valuesResult = new BusinessResult();
			valuesResult.Merge(CheckPigletMortalityValues(pigletMortalityValues, preferenceLimit, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate, partialWeanedNumber, checkFromPigletMortalityInput: false));

			// Without a weaning date there is no upper bound, so no date check is made.
			if (weaningDate != null)
			{
				foreach (PigletMortalityValue item in pigletMortalityValues)
				{
					// A mortality date must fall between farrowing and weaning, both included.
					valuesResult.Merge(CheckPigletMortalityDateAtWeaning(item, farrowingDate, weaningDate));
				}
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle de la valeur de la mortalité des porcelets en cours de saisie au sevrage.
		/// </summary>
		/// <param name="currentPigletMortalityId">Identifiant de la valeur de la mortalité des porcelets en cours de saisie.</param>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="farrowingDate">Date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="partialWeaningDate">Date de sevrage partiel.</param>
		/// <param name="partialWeanedNumber">Nombre de porcelets sevrés lors du sevrage partiel.</param>
		/// <param name="weaningDate">Date de sevrage.</param>
		/// <param name="checkFromPigletMortalityInput">True s'il faut effectuer les contrôles liés à la saisie d'une valeur de mortalité des porcelets.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValueAtWeaning(Guid currentPigletMortalityId, List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode, DateTime farrowingDate,
			int liveBornNumber, int adoptedNumber, int removedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber, DateTime? weaningDate, bool checkFromPigletMortalityInput = true)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException(nameof(preferenceLimit));
			}

			BusinessResult valuesResult = new BusinessResult();

			// As at farrowing, a missing Id leaves only the collective checks.
			PigletMortalityValue pigletMortality = pigletMortalityValues.Find(item => item.Id.IsEqual(currentPigletMortalityId));
			if (pigletMortality != null)
			{
				valuesResult.Merge(CheckPigletMortalityValue(pigletMortality, preferenceLimit, checkFromPigletMortalityInput));
				valuesResult.Merge(CheckPigletMortalityDateAtWeaning(pigletMortality, farrowingDate, weaningDate));
			}

			if (valuesResult.IsSuccess)
			{
				valuesResult.Merge(CheckPigletMortalitiesRemainingNumbers(pigletMortalityValues, currentPigletMortalityId, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate, partialWeanedNumber));
			}

			if (valuesResult.IsSuccess)
			{
				valuesResult.Merge(CheckPigletMortalityTotalLimitMax(pigletMortalityValues, preferenceLimit.TotalBornAndMummifiedNumberMax));
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle de l'ensemble des valeurs de mortalité des porcelets au sevrage de l'adopté.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="previousEventDate">Date de l'événement précédent.</param>
		/// <param name="previousEventKind">Type de l'événement précédent.</param>
		/// <param name="previousEventNature">Nature de l'événement précédent.</param>
		/// <param name="adoptedWeaningDate">Date du sevrage de l'adopté.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValuesAtAdoptedWeaning(List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode,
			int adoptedNumber, int removedNumber, DateTime previousEventDate, BreedingEventKind previousEventKind, BreedingEventNature previousEventNature, DateTime? adoptedWeaningDate)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}

			BusinessResult valuesResult = new BusinessResult();
			// The litter starts from adopted minus removed piglets, with no live-born piglets. For
			// example, 5 adopted and 1 removed leaves 4 piglets that can die.
			valuesResult.Merge(CheckPigletMortalityValues(pigletMortalityValues, preferenceLimit, adoptedRemovedDeadInputMode, liveBornNumber: 0, adoptedNumber, removedNumber));
			foreach (PigletMortalityValue item in pigletMortalityValues)
			{
				// Each value is checked against the previous event date and the adopted weaning
				// date.
				valuesResult.Merge(CheckPigletMortalityDateAtAdoptedWeaning(item, previousEventDate, previousEventKind, previousEventNature, adoptedWeaningDate));
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle de la valeur de la mortalité des porcelets en cours de saisie au sevrage de l'adopté.
		/// </summary>
		/// <param name="currentPigletMortalityId">Identifiant de la valeur de la mortalité des porcelets en cours de saisie.</param>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="previousEventDate">Date de l'événement précédent.</param>
		/// <param name="previousEventKind">Type de l'événement précédent.</param>
		/// <param name="previousEventNature">Nature de l'événement précédent.</param>
		/// <param name="adoptedWeaningDate">Date du sevrage de l'adopté.</param>
		/// <param name="checkFromPigletMortalityInput">True s'il faut effectuer les contrôles liés à la saisie d'une valeur de mortalité des porcelets.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValueAtAdoptedWeaning(Guid currentPigletMortalityId, List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode,
			int liveBornNumber, int adoptedNumber, int removedNumber, DateTime previousEventDate, BreedingEventKind previousEventKind, BreedingEventNature previousEventNature, DateTime? adoptedWeaningDate, bool checkFromPigletMortalityInput = true)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException(nameof(preferenceLimit));
			}

			BusinessResult valuesResult = new BusinessResult();

			PigletMortalityValue pigletMortality = pigletMortalityValues.Find(item => item.Id.IsEqual(currentPigletMortalityId));
			if (pigletMortality != null)
			{
				valuesResult.Merge(CheckPigletMortalityValue(pigletMortality, preferenceLimit, checkFromPigletMortalityInput));
				valuesResult.Merge(CheckPigletMortalityDateAtAdoptedWeaning(pigletMortality, previousEventDate, previousEventKind, previousEventNature, adoptedWeaningDate));
			}

			if (valuesResult.IsSuccess)
			{
				// There is no partial weaning at adopted weaning, so nothing is deducted for it.
				valuesResult.Merge(CheckPigletMortalitiesRemainingNumbers(pigletMortalityValues, currentPigletMortalityId, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate: null, (int?)null));
			}

			if (valuesResult.IsSuccess)
			{
				valuesResult.Merge(CheckPigletMortalityTotalLimitMax(pigletMortalityValues, preferenceLimit.TotalBornAndMummifiedNumberMax));
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle de l'ensemble des valeurs de mortalité des porcelets.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValues(List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit,
			AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode, int liveBornNumber, int adoptedNumber, int removedNumber)
		{
			// This overload has no partial weaning and skips the input-only checks.
			return CheckPigletMortalityValues(pigletMortalityValues, preferenceLimit, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate: null, (int?)null, checkFromPigletMortalityInput: false);
		}

		/// <summary>
		/// Contrôle de l'ensemble des valeurs de mortalité des porcelets au sevrage partiel.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="partialWeaningDate">Date de sevrage partiel.</param>
		/// <param name="partialWeanedNumber">Nombre de porcelets sevrés lors du sevrage partiel.</param>
		/// <param name="checkFromPigletMortalityInput">True s'il faut effectuer les contrôles liés à la saisie d'une valeur de mortalité des porcelets.</param>
		/// <returns>Résultat du contrôle des valeurs de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityValues(List<PigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit,
			AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode, int liveBornNumber, int adoptedNumber, int removedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber, bool checkFromPigletMortalityInput = true)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException(nameof(preferenceLimit));
			}

			BusinessResult valuesResult = new BusinessResult();

			foreach (PigletMortalityValue pigletMortality in pigletMortalityValues)
			{
				// With checkFromPigletMortalityInput false this adds nothing, and only the
				// collective checks below can fail.
				valuesResult.Merge(CheckPigletMortalityValue(pigletMortality, preferenceLimit, checkFromPigletMortalityInput));
			}

			if (valuesResult.IsSuccess)
			{
				valuesResult.Merge(CheckPigletMortalitiesRemainingNumbers(pigletMortalityValues, currentPigletMortalityValueId: null, adoptedRemovedDeadInputMode, liveBornNumber, adoptedNumber, removedNumber, partialWeaningDate, partialWeanedNumber));
			}

			// An empty list skips the total check. Its sum would be 0 anyway.
			if (valuesResult.IsSuccess && pigletMortalityValues.Count > 0)
			{
				valuesResult.Merge(CheckPigletMortalityTotalLimitMax(pigletMortalityValues, preferenceLimit.TotalBornAndMummifiedNumberMax));
			}

			return valuesResult;
		}

		/// <summary>
		/// Contrôle d'une valeur de mortalité des porcelets.
		/// </summary>
		/// <param name="pigletMortalityValue">Valeur de mortalité des porcelets à contrôler.</param>
		/// <param name="preferenceLimit">Préférence "Limites fixées".</param>
		/// <param name="checkFromPigletMortalityInput">True s'il faut effectuer les contrôles liés à la saisie d'une valeur de mortalité des porcelets.</param>
		/// <returns>Résultat du contrôle de la valeur de mortalité des porcelets.</returns>
		private static BusinessResult CheckPigletMortalityValue(PigletMortalityValue pigletMortalityValue, PreferenceLimit preferenceLimit, bool checkFromPigletMortalityInput)
		{
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException(nameof(preferenceLimit));
			}

			BusinessResult valueResult = new BusinessResult();
			// The mandatory and weight checks apply only while a value is being entered.
			if (checkFromPigletMortalityInput)
			{
				valueResult.Merge(CheckPigletMortalityMandatory(pigletMortalityValue));
				valueResult.Merge(CheckPigletMortalityWeight(pigletMortalityValue, preferenceLimit.WeanedWeightMax, preferenceLimit.WeanedWeightMaxWarning));
			}

			return valueResult;
		}

		/// <summary>
		/// Contrôle de l'obligation de saisie des données de mortalité.
		/// </summary>
		/// <param name="pigletMortalityValue">Valeur de mortalité des porcelets à contrôler.</param>
		/// <returns>Résultat du contrôle de l'obligation de saisie des données de mortalité.</returns>
		private static BusinessResult CheckPigletMortalityMandatory(PigletMortalityValue pigletMortalityValue)
		{
			if (pigletMortalityValue == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValue));
			}

			BusinessResult result = new BusinessResult();

			if (!pigletMortalityValue.Number.HasValue)
			{
				// A death count is required even when a weight is given, because the average
				// weight divides by it.
				result.AddError(() => pigletMortalityValue.Number, Core.BusinessErrorKindsCore.PigletMortalityValue.DeadNumberMandatory, "Core.Breeding.PigletMortalityValues.Errors.DeadNumberMandatory");
			}

			// A value needs either its own date or a PigletMortalityId. One of the two is enough.
			if (!pigletMortalityValue.Date.HasValue)
			{
				if (!pigletMortalityValue.PigletMortalityId.HasValue)
				{
					result.AddError(BusinessErrorKindsCore.PigletMortalityValue.DateOrPigletMortalityIdMandatory, "Core.Breeding.PigletMortalityValues.Errors.DateOrPigletMortalityIdMandatory");
				}
			}

			return result;
		}

		/// <summary>
		/// Contrôle des limites fixées de poids moyens pour la valeur de mortalité des porcelets en train d'être enregistrée.
		/// </summary>
		/// <param name="pigletMortalityValue">Valeur de mortalité des porcelets à contrôler.</param>
		/// <param name="weanedWeightMax">Préférence "Limites fixées - Poids maximum des porcelets sevrés (en kg)".</param>
		/// <param name="weanedWeightMaxWarning">Préférence "Limites fixées - Poids maximum avant warning des porcelets sevrés (en kg)".</param>
		/// <returns>Résultat du contrôle des limites fixées de poids moyens.</returns>
		private static BusinessResult CheckPigletMortalityWeight(PigletMortalityValue pigletMortalityValue, decimal? weanedWeightMax, decimal? weanedWeightMaxWarning)
		{
			BusinessResult result = new BusinessResult();

			if (pigletMortalityValue == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValue));
			}
			// Without both weight and number there is no average to compare, so nothing is
			// reported. A Number of 0 gives no average either, so nothing is reported.
			if (!pigletMortalityValue.Weight.HasValue || !pigletMortalityValue.Number.HasValue || pigletMortalityValue.Number.Value == 0)
			{
				return result;
			}

			// The average is rounded to one decimal before comparing. For example, 7.5 kg for 3
			// piglets gives 2.5 kg.
			decimal pigletMortalityAverageWeight = Lanlavik.Math.Round(Lanlavik.Math.RoundKind.Near, pigletMortalityValue.Weight.Value / pigletMortalityValue.Number.Value, 1);

			// A null limit means no maximum.
			if (weanedWeightMax.HasValue && pigletMortalityAverageWeight > weanedWeightMax)
			{
				result.AddError(() => pigletMortalityValue.Weight, Core.BusinessErrorKindsCore.PigletMortalityValue.WeanedWeightMaxError, "Core.Breeding.PigletMortalityValues.Errors.WeanedWeightMaxError", weanedWeightMax);
			}

			// The warning is skipped when the error is already raised, so one weight never gets
			// both.
			if (result.IsSuccess && weanedWeightMaxWarning.HasValue && pigletMortalityAverageWeight > weanedWeightMaxWarning)
			{
				result.AddWarning(() => pigletMortalityValue.Weight, Core.BusinessErrorKindsCore.PigletMortalityValue.WeanedWeightMaxWarning, "Core.Breeding.PigletMortalityValues.Errors.WeanedWeightMaxWarning", weanedWeightMaxWarning);
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la limite maximum de l'ensemble des valeurs de mortalité des porcelets.
		/// </summary>
		/// <param name="pigletMortalityValues">>Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="totalBornAndMummifiedNumberMax">Préférence "Limites fixées - Effectif maximum total des nés et momifiés".</param>
		/// <returns>Résultat du contrôle de la limite maximum.</returns>
		private static BusinessResult CheckPigletMortalityTotalLimitMax(List<PigletMortalityValue> pigletMortalityValues, int? totalBornAndMummifiedNumberMax)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}

			BusinessResult result = new BusinessResult();

			// Values without a number count as 0.
			int? totalDeadNumber = pigletMortalityValues.Sum(item => item.Number.GetValueOrDefault());
			if (totalBornAndMummifiedNumberMax != null && totalDeadNumber != null)
			{
				if (totalDeadNumber > totalBornAndMummifiedNumberMax)
				{
					result.AddError(Core.BusinessErrorKindsCore.PigletMortalityValue.TotalDeadNumberInvalid, "Core.Breeding.PigletMortalityValues.Errors.TotalDeadPigletsLessThanLimit", totalBornAndMummifiedNumberMax);
				}
			}

			return result;
		}

		/// <summary>
		/// Contrôle du nombre de porcelets restants dans la portée étant donné le mode de saisie choisi pour les nombres de porcelets adoptés, retirés et morts en date de mise bas.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="currentPigletMortalityValueId">Id de la valeur de mortalité en cours </param>
		/// <param name="adoptedRemovedDeadInputMode">Mode de saisie des nombres de porcelets adoptés, retirés et morts en date de mise bas.</param>
		/// <param name="liveBornNumber">Nombre de porcelets nés vifs à la mise bas.</param>
		/// <param name="adoptedNumber">Nombre de porcelets adoptés.</param>
		/// <param name="removedNumber">Nombre de porcelets retirés.</param>
		/// <param name="partialWeaningDate">Date de sevrage partiel.</param>
		/// <param name="partialWeanedNumber">Nombre de porcelets sevrés lors du sevrage partiel.</param>
		/// <returns>Résultat du contrôle du nombre de porcelets restants dans la portée.</returns>
		private static BusinessResult CheckPigletMortalitiesRemainingNumbers(List<PigletMortalityValue> pigletMortalityValues, Guid? currentPigletMortalityValueId, AdoptedRemovedDeadInputMode adoptedRemovedDeadInputMode,
			int liveBornNumber, int adoptedNumber, int removedNumber, DateTime? partialWeaningDate, int? partialWeanedNumber)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}

			BusinessResult result = new BusinessResult();
			// Remaining piglets are tracked only when deaths are entered by date from farrowing,
			// that is in the Farrowing or Both modes. Otherwise nothing is checked.
			if (adoptedRemovedDeadInputMode != AdoptedRemovedDeadInputMode.Farrowing && adoptedRemovedDeadInputMode != AdoptedRemovedDeadInputMode.Both)
			{
				return result;
			}

			// Values are walked in date order, so each death is taken from the piglets left at its
			// own date. Undated values sort first and are skipped by the loop.
			List<PigletMortalityValue> sortedPigletMortalityValues = pigletMortalityValues.OrderBy(item => item.Date).ToList();
			// Starting litter size. For example, 12 live-born + 2 adopted - 3 removed = 11.
			int remainingPigletsNumber = liveBornNumber + adoptedNumber - removedNumber;
			int partialWeanedPigletsNumber = partialWeanedNumber.GetValueOrDefault();

			foreach (PigletMortalityValue pigletMortality in sortedPigletMortalityValues)
			{
				if (pigletMortality.Date.HasValue)
				{
					// Enlève le nombre de porcelets sevrés partiellement si c'est le premier valeur de mortalité à partir de cette date
					if (partialWeaningDate.HasValue && partialWeaningDate.IsLessThanOrEqualTo(pigletMortality.Date))
					{
						// The partial weaning count is taken off once, before the first death on
						// or after the partial weaning date.
						remainingPigletsNumber = remainingPigletsNumber - partialWeanedPigletsNumber;
						// Zeroing it makes sure later values do not subtract it again.
						partialWeanedPigletsNumber = 0;
					}

					// The error message carries the count before this death. For example, 3 left
					// and 5 dead gives an error quoting 3.
					if (remainingPigletsNumber - pigletMortality.Number.GetValueOrDefault() < 0)
					{
						result.AddError(() => pigletMortality.Number, BusinessErrorKindsCore.PigletMortalityValue.RemainingPigletsInvalid, "Core.Breeding.PigletMortalityValues.Errors.RemainingPigletsInvalid", pigletMortality.Date.Value, remainingPigletsNumber);
					}

					remainingPigletsNumber = remainingPigletsNumber - pigletMortality.Number.GetValueOrDefault();
					// Once the litter is negative, later values would only repeat the same error,
					// so the walk stops.
					if (remainingPigletsNumber < 0)
					{
						break;
					}

					// The walk ends at the value being entered, so later-dated values are not
					// counted. A null Id means the whole list is checked.
					if (!currentPigletMortalityValueId.IsNullOrEmpty() && pigletMortality.Id.IsEqual(currentPigletMortalityValueId))
					{
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la date d'une valeur de mortalité des porcelets à la mise bas.
		/// </summary>
		/// <param name="pigletMortalityValue">Valeur de mortalité des porcelets à contrôler.</param>
		/// <param name="farrowingDate">Date de la mise bas.</param>
		/// <param name="weaningPigletsAgeMax">Nombre maximum de jours avant le sevrage des porcelets.</param>
		/// <returns>Résultat du contrôle de la date de la valeur de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityDateAtFarrowing(PigletMortalityValue pigletMortalityValue, DateTime farrowingDate, int? weaningPigletsAgeMax)
		{
			BusinessResult result = new BusinessResult();

			// Undated values, identified by PigletMortalityId, have no date to check.
			if (!pigletMortalityValue.Date.HasValue)
			{
				return result;
			}

			// The allowed window is from farrowing to farrowing plus the maximum age, both
			// included. For example, with a maximum of 28 the last day is farrowing + 28 days.
			DateTime weaningMaxDate = farrowingDate.AddDays(weaningPigletsAgeMax.GetValueOrDefault());
			if (pigletMortalityValue.Date.IsLessThan(farrowingDate) || pigletMortalityValue.Date.IsGreaterThan(weaningMaxDate))
			{
				// The message shows the last allowed date.
				result.AddError(() => pigletMortalityValue.Date, BusinessErrorKindsCore.PigletMortalityValue.DateInvalid, "Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenFarrowingDateAndWeaningDateMax", weaningMaxDate);
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la date d'une valeur de mortalité des porcelets au sevrage.
		/// </summary>
		/// <param name="pigletMortalityValue">Valeur de mortalité des porcelets à contrôler.</param>
		/// <param name="farrowingDate">Date de la mise bas.</param>
		/// <param name="weaningDate">Date du sevrage.</param>
		/// <returns>Résultat du contrôle de la date de la valeur de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityDateAtWeaning(PigletMortalityValue pigletMortalityValue, DateTime farrowingDate, DateTime? weaningDate)
		{
			if (pigletMortalityValue == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValue));
			}

			BusinessResult result = new BusinessResult();

			// An undated value or a missing weaning date leaves nothing to compare.
			if (!pigletMortalityValue.Date.HasValue || weaningDate == null)
			{
				return result;
			}

			if (pigletMortalityValue.Date.IsLessThan(farrowingDate) || pigletMortalityValue.Date.IsGreaterThan(weaningDate))
			{
				result.AddError(() => pigletMortalityValue.Date, BusinessErrorKindsCore.PigletMortalityValue.DateInvalid, "Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenFarrowingDateAndWeaningDate");
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la date d'une valeur de mortalité des porcelets au sevrage de l'adopté.
		/// </summary>
		/// <param name="pigletMortalityValue">Valeur de mortalité des porcelets à contrôler.</param>
		/// <param name="previousEventDate">Date de l'événement précédent.</param>
		/// <param name="previousEventKind">Type de l'événement précédent.</param>
		/// <param name="previousEventNature">Nature de l'événement précédent.</param>
		/// <param name="adoptedWeaningDate">Date du sevrage de l'adopté.</param>
		/// <returns>Résultat du contrôle de la date de la valeur de mortalité des porcelets.</returns>
		public static BusinessResult CheckPigletMortalityDateAtAdoptedWeaning(PigletMortalityValue pigletMortalityValue, DateTime previousEventDate, BreedingEventKind previousEventKind,
			BreedingEventNature previousEventNature, DateTime? adoptedWeaningDate)
		{
			if (pigletMortalityValue == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValue));
			}

			BusinessResult result = new BusinessResult();

			// Without an adopted weaning date there is no upper bound and no check is made.
			if (adoptedWeaningDate == null)
			{
				return result;
			}

			// The window runs from the previous event to the adopted weaning, both included.
			if (pigletMortalityValue.Date.IsLessThan(previousEventDate) || pigletMortalityValue.Date.IsGreaterThan(adoptedWeaningDate))
			{
				// The label names the previous event in the message. Only the previous event is
				// described, so the other arguments are neutral.
				string previousEventKindLabel = BreederRule.GetLastEventKindLabel(DateTime.MinValue, previousEventDate, previousEventKind, previousEventNature, (DateTime?)null, (BreedingEventNature?)null);
				result.AddError(() => pigletMortalityValue.Date, BusinessErrorKindsCore.PigletMortalityValue.DateInvalid, "Core.Breeding.PigletMortalityValues.Errors.PigletMortalityDateBetweenAdoptedWeaningDateAndPreviousWeaningDate",
					previousEventKindLabel, previousEventDate);
			}

			return result;
		}

		/// <summary>
		/// Contrôle de la somme des valeurs de mortalité des porcelets par setup.
		/// </summary>
		/// <param name="pigletMortalityValues">Liste des valeurs de mortalité des porcelets à contrôler.</param>
		/// <param name="deadNumber">Nombre de porcelets morts.</param>
		/// <returns>Résultat du contrôle du nombre de porcelets morts.</returns>
		public static BusinessResult CheckPigletMortalityValuesTotalDeadNumber(List<PigletMortalityValue> pigletMortalityValues, int? deadNumber)
		{
			if (pigletMortalityValues == null)
			{
				throw new ArgumentNullException(nameof(pigletMortalityValues));
			}

			BusinessResult result = new BusinessResult();

			// A null dead number means no limit to compare against.
			if (deadNumber != null)
			{
				int totalDeadNumber = 0;
				foreach (PigletMortalityValue item in pigletMortalityValues)
				{
					// Values without a number add nothing to the total.
					if (item.Number != null)
					{
						totalDeadNumber = totalDeadNumber + item.Number.Value;
					}
				}

				// The sum may equal the dead number but not exceed it. For example, 3 + 2 = 5
				// against 4 is an error.
				if (totalDeadNumber > deadNumber)
				{
					result.AddError(Core.BusinessErrorKindsCore.PigletMortalityValue.TotalDeadNumberInvalid, "Core.Breeding.PigletMortalityValues.Errors.TotalDeadNumberInvalid", totalDeadNumber, deadNumber);
				}
			}

			return result;
		}
	}
}
