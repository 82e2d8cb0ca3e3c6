namespace Lanlavik.Windows.Data
{
	/// <summary>
	/// Déclenchement de la validation lors d'un ajout d'éléments en série dans la liste
	/// </summary>
	public enum ListViewAddRangeTriggerValidation
	{
		/// <summary>
		/// Validation après chaque ajout
		/// </summary>
		AfterEachAddition,
		/// <summary>
		/// Pas de validation
		/// </summary>
		NoValidation
	}
}
