namespace Lanlavik.Porc.Core.Breeding.Preferences
{
	/// <summary>
	/// Règles métier pour l'entité PreferenceInputProductionUnit.
	/// </summary>
	public static class PreferenceInputProductionUnitRule
	{
		/// <summary>
		/// Retourne le label multi-langue du mode de saisie registre.
		/// </summary>
		/// <param name="mode">Code mode.</param>
		/// <returns>Libellé.</returns>
		public static string GetRegisterNoCreationModeLongString(RegisterNoCreationMode mode)
		{
			// Text comes from the application resources. Values not listed here give an empty
			// string instead of an exception.
			switch (mode)
			{
				case RegisterNoCreationMode.None:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.RegisterNoCreationMode.None");
				case RegisterNoCreationMode.AdditionalNoExtract:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.RegisterNoCreationMode.AdditionalNoExtract");
				case RegisterNoCreationMode.AdditionalNoExtractWithOneYear:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.RegisterNoCreationMode.AdditionalNoExtractWithOneYear");
				case RegisterNoCreationMode.AdditionalNoExtractWithTwoYear:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.RegisterNoCreationMode.AdditionalNoExtractWithTwoYear");
				default:
					return string.Empty;
			}
		}

		/// <summary>
		/// Retourne le label long du mode de saisie adopte/retire/mortalite.
		/// </summary>
		/// <param name="mode">Code mode.</param>
		/// <returns>Libellé.</returns>
		public static string GetAdoptedRemovedDeadInputModeLongString(AdoptedRemovedDeadInputMode mode)
		{
			// Values not listed here give an empty label. The key for None is written in
			// lower case.
			switch (mode)
			{
				case AdoptedRemovedDeadInputMode.None:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.AdoptedRemovedDeadInputMode.none");
				case AdoptedRemovedDeadInputMode.InputDead:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.AdoptedRemovedDeadInputMode.InputDead");
				case AdoptedRemovedDeadInputMode.InputAdoptedRemoved:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.AdoptedRemovedDeadInputMode.InputAdoptedRemoved");
				case AdoptedRemovedDeadInputMode.InputAll:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.AdoptedRemovedDeadInputMode.InputAll");
				case AdoptedRemovedDeadInputMode.CalculateWeaned:
					return ApplicationResources.Instance.GetString("Core.Breeding.Preferences.AdoptedRemovedDeadInputMode.CalculateWeaned");
				default:
					return string.Empty;
			}
		}
	}
}
