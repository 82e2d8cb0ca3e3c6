using System;

namespace Lanlavik.Windows.Data
{
    /// <summary>
    ///  Etat de la sélection de la liste
    /// </summary>
    public enum ListSelectionState
	{
		/// <summary>
		/// Aucun élément sélectionné
		/// </summary>
		None,
		/// <summary>
		/// Un seul élément sélectionné
		/// </summary>
		Single,
		/// <summary>
		/// Plusieurs éléments sélectionnés
		/// </summary>
		Multiple
	}
}
