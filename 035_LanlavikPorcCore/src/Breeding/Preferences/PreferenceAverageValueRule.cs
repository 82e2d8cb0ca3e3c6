using System.Linq.Expressions;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	/// <summary>
	/// Règles pour l'entité <see cref="PreferenceAverageValue"/>.
	/// </summary>
	public static class PreferenceAverageValueRule
	{
		/// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur et à la borne inférieure du champs AverageAgeInTheEntry.
		/// </summary>
		/// <param name="entity">L'entité metier <see cref="PreferenceAverageValue"/>.</param>
		/// <param name="averageAgeInTheEntry">La valeur.</param>
		/// <param name="minValue">La valeur inférieure minimale.</param>
		/// <param name="maxValue">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckAverageAgeInTheEntry(PreferenceAverageValue entity, int? averageAgeInTheEntry, int? minValue, int? maxValue)
		{
			BusinessResult result = new BusinessResult();
			// If the value or either bound is missing, the check is skipped.
			if (averageAgeInTheEntry != null && minValue != null && maxValue != null)
			{
				// Both bounds are inclusive. Example: min 20 and max 30 accept 20 and 30 but
				// reject 19 and 31.
				if (averageAgeInTheEntry < minValue || averageAgeInTheEntry > maxValue)
				{
					result.AddError(() => entity.AverageAgeInTheEntry, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.AverageAgeIntheEntryBetweenLimit", minValue, maxValue);
				}
			}

			return result;
		}

		/// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur et à la borne inférieure du champs CoveringFarrowingAverageValue.
		/// </summary>
		/// <param name="entity">L'entité metier <see cref="PreferenceAverageValue"/>.</param>
		/// <param name="coveringFarrowingAverageValue">La valeur.</param>
		/// <param name="minValue">La valeur inférieure minimale.</param>
		/// <param name="maxValue">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckCoveringFarrowingAverageValue(PreferenceAverageValue entity, int? coveringFarrowingAverageValue, int? minValue, int? maxValue)
		{
			BusinessResult result = new BusinessResult();
			// If the value or either bound is missing, the check is skipped.
			if (coveringFarrowingAverageValue != null && minValue != null && maxValue != null)
			{
				// Inclusive bounds: a value equal to min or max is accepted.
				if (coveringFarrowingAverageValue < minValue || coveringFarrowingAverageValue > maxValue)
				{
					result.AddError(() => entity.CoveringFarrowingAverageValue, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.CoveringFarrowingAverageValueBetweenLimit", minValue, maxValue);
				}
			}

			return result;
		}

		/// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur du champs AverageAgeInTheWeaning.
		/// </summary>
		/// <param name="entity">L'entité metier <see cref="PreferenceAverageValue"/>.</param>
		/// <param name="averageAgeInTheWeaning">La valeur.</param>
		/// <param name="maxValue">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckAverageAgeInTheWeaning(PreferenceAverageValue entity, int? averageAgeInTheWeaning, int? maxValue)
		{
			BusinessResult result = new BusinessResult();
			// Without a value or a maximum, nothing is checked. A value equal to the maximum
			// passes.
			if (averageAgeInTheWeaning != null && maxValue != null)
			{
				if (averageAgeInTheWeaning > maxValue)
				{
					result.AddError(() => entity.AverageAgeInTheWeaning, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.AverageAgeInTheWeaningMaxValue", maxValue);
				}
			}
			
			return result;
		}

		/// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur et à la borne inférieure du champs CoveringUltrasonAverageValue.
		/// </summary>
		/// <param name="entity">L'entité metier <see cref="PreferenceAverageValue"/>.</param>
		/// <param name="coveringUltrasonAverageValue">La valeur.</param>
		/// <param name="minValue">La valeur inférieure minimale.</param>
		/// <param name="maxValue">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckUltrasonographyCoveringUltrasonAverageValue(PreferenceAverageValue entity, int? coveringUltrasonAverageValue, int? minValue, int? maxValue)
		{
			BusinessResult result = new BusinessResult();
			// Each bound is checked on its own, so one missing bound does not turn off the other.
			// The two tests cannot both fail unless min is greater than max.
			if (coveringUltrasonAverageValue != null && minValue != null)
			{
				if (coveringUltrasonAverageValue < minValue)
				{
					// Both messages get minValue and maxValue, and either of them may be null.
					result.AddError(() => entity.AverageAgeInTheWeaning, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.CoveringUltrasonographyAverageValueBetweenLimit", minValue, maxValue);
					}
				}
			
				if (coveringUltrasonAverageValue != null && maxValue != null)
				{
					if (coveringUltrasonAverageValue > maxValue)
					{
						result.AddError(() => entity.AverageAgeInTheWeaning, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.CoveringUltrasonographyAverageValueBetweenLimit", minValue, maxValue);
					}
				}
			
				return result;
			}

		/// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur du champs Weaning1stCoveringAverageValue.
		/// </summary>
		/// <param name="entity">L'entité metier <see cref="PreferenceAverageValue"/>.</param>
		/// <param name="weaning1stCoveringAverageValue">La valeur.</param>
		/// <param name="maxValue">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckWeaning1stCoveringAverageValue(PreferenceAverageValue entity, decimal? weaning1stCoveringAverageValue, int? maxValue)
		{
			BusinessResult result = new BusinessResult();
			// Without a value or a maximum, nothing is checked. The decimal value is compared with
			// the int maximum, and equal passes.
			if (weaning1stCoveringAverageValue != null && maxValue != null)
			{
				if (weaning1stCoveringAverageValue > maxValue)
				{
					result.AddError(() => entity.EntryCoveringIntervalAverageValue, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.Weaning1stCoveringAverageMaxValue", maxValue);
				}
			}
			
			return result;
		}

        /// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur du champs WeaningFertCoveringAverageValue.
		/// </summary>
		/// <param name="entity">L'entité metier <see cref="PreferenceAverageValue"/>.</param>
		/// <param name="weaningFertCoveringAverageValue">La valeur.</param>
		/// <param name="maxValue">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckWeaningFertCoveringAverageValue(PreferenceAverageValue entity, decimal? weaningFertCoveringAverageValue, int? maxValue)
		{
			BusinessResult result = new BusinessResult();
			// Without a value or a maximum, nothing is checked. A value equal to the maximum
			// passes.
			if (weaningFertCoveringAverageValue != null && maxValue != null)
			{
				if (weaningFertCoveringAverageValue > maxValue)
				{
					result.AddError(() => entity.EntryCoveringIntervalAverageValue, BusinessErrorKindsCore.PreferenceAverageValueError, "Core.Breeding.Preferences.Errors.WeaningFertCoveringAverageMaxValue", maxValue);
				}
			}

			return result;
		}

		/// <summary>
		/// Règle de cohérence vérifiant la non satisfiation par rapport à la borne supérieur du champs AverageWeightInTheWeaning.
		/// </summary>
		/// <param name="weight">La valeur.</param>
		/// <param name="weanedWeightMax">La valeur supérieure maximale.</param>
		/// <returns>Retourne le résultat de la business rule.</returns>
		public static BusinessResult CheckAverageWeightInTheWeaning(decimal? weight, decimal? weanedWeightMax)
		{
			var businessResult = new BusinessResult();

			// Without a weight or a maximum, nothing is checked.
			if (weight != null && weanedWeightMax != null && weight.Value > weanedWeightMax.Value)
			{
				// The maximum is set here, so weanedWeightMax.Value can be read.
				businessResult.AddError(BusinessErrorKindsCore.Weaning.WeanedAverageWeightMax, "Core.Breeding.Inputs.Weanings.Errors.WeanedAverageWeightMax", weanedWeightMax.Value);
			}

			return businessResult;
		}
	}
}
