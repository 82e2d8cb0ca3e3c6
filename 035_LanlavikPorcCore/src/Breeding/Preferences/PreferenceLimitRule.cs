using System;
using System.Linq.Expressions;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	/// <summary>
	/// Règles métier pour l'entite PreferenceLimit.
	/// </summary>
	public static class PreferenceLimitRule
	{
		/// <summary>
		/// règle de consitence vérifiant que l'age maximal de sevrage est supérieur ou égal à l'age maximum des portées.
		/// </summary>
		/// <param name="weaningPigletsAgeMax">l'age maximal de sevrage de la maternité en jours.</param>
		/// <param name="lactationDurationMax">l'age maximal des portées dans la maternité en jours.</param>
		/// <returns>List of business erros.</returns>
		public static BusinessResult CheckWeaningPigletsAgeMaxGreaterOrEqualThanLactationDurationMax(IComparable weaningPigletsAgeMax, IComparable lactationDurationMax)
		{
			// Only the first value is null-checked. A null second value goes to CompareTo as it
			// is.
			if (weaningPigletsAgeMax == null)
			{
				throw new ArgumentNullException("weaningPigletsAgeMax");
			}

			BusinessResult result = new BusinessResult();
			// An error is raised when weaning age is less than lactation duration. Equal values
			// pass.
			if (weaningPigletsAgeMax.CompareTo(lactationDurationMax) < 0)
			{
				result.AddError(BusinessErrorKindsCore.PreferenceBreedingLimitError, "Core.Breeding.Preferences.Errors.DurationLactationMaxError");
			}

			return result;
		}
	}
}
